/*
 * Loads tax groups from the POREZNE_GRUPE table and shows them in list controls. Each fill method
 * runs a fresh query through vratiPoreze and wraps each row's IME and ID in a PorezObject. The
 * combo box binds to the resulting list, while the checked list box receives the objects as items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace AlmeNix
{
    public class PoreziComboBox
    {
        public void setComboBox(ComboBox cb)
        {

           
            Porezi porez = new Porezi();
            DataTable Porezi = vratiPoreze();
            
            
            BindingList<PorezObject> PorezObjects = new BindingList<PorezObject>();
            
            for (int i = 0; i < Porezi.Rows.Count; i++)
            {
                // ID is converted through its text, so a null or non-integer ID throws here.
                PorezObjects.Add(new PorezObject { Name = Porezi.Rows[i]["IME"].ToString(), Value = Convert.ToInt32(Porezi.Rows[i]["ID"].ToString()) });
            }

            cb.ValueMember = "Value";
            cb.DisplayMember = "Name";
            cb.DataSource = PorezObjects;            
            
        }

        public void setCheckedListBox(CheckedListBox cb, bool defaultCheckd = true)
        {
            Porezi porez = new Porezi();
            DataTable Porezi = vratiPoreze();

            for (int i = 0; i < Porezi.Rows.Count; i++)
            {
                // Items are appended, so calling this twice lists the groups twice; each item
                // starts checked unless defaultCheckd is false.
                cb.Items.Add(new PorezObject { Name = Porezi.Rows[i]["IME"].ToString(), Value = Convert.ToInt32(Porezi.Rows[i]["ID"].ToString()) }, defaultCheckd);
            }            
        }



        private DataTable vratiPoreze()
        {
            return DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, IME, PDV, PNP FROM POREZNE_GRUPE", "POREZI");
        }

        public class PorezObject
        {
            public string Name { get; set; }
            public int Value { get; set; }

            /// <summary>
            /// The checked list box has no DisplayMember set, so this text is what it shows.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
    }
}
