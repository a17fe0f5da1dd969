using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// The post offices (POSTA): listed and searched here, added and changed in FormPosteSifrant, deleted while no
    /// supplier, customer or employee uses them; a caller waiting with ShowDialog gets the chosen one in
    /// Posrednik.posta. With samoPosteBezNaselja only one line per post office (number, place, country) is listed.
    /// </summary>
    public partial class FormPoste : FormSifrarnik
    {
        private PosteManager pm = new PosteManager();
        private bool samoPosteBezNaselja;

        public FormPoste(bool samoPosteBezNaselja)
        {
            InitializeComponent();
            this.samoPosteBezNaselja = samoPosteBezNaselja;
            stupci = new string[,] { { "BROJ", "Broj" }, { "IME", "Mjesto / grad" }, { "NASELJE", "Naselje" }, { "DRZAVA", "Država" } };
            sortiranje = "IME, BROJ";
            // A line of the grouped list stands for several rows of POSTA, so it is not changed or deleted here.
            userControlButtonEdit1.Visible = !samoPosteBezNaselja;
            userControlButtonDelete1.Visible = !samoPosteBezNaselja;
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            string[] uvjeti = { "BROJ NOT IN ('-1')", uvjetLike(trazi, "BROJ", "IME", "NASELJE", "DRZAVA") };
            return samoPosteBezNaselja ? pm.vratiPostePretrazivanjeSamoPosteBezNaselja(uvjeti) : pm.vratiPostePretrazivanje(uvjeti);
        }

        protected override object dodaj()
        {
            FormPosteSifrant f = new FormPosteSifrant("", null, pm);
            return f.ShowDialog() == System.Windows.Forms.DialogResult.OK ? (object)f.id : null;
        }

        protected override object promijeni(DataRow red)
        {
            FormPosteSifrant f = new FormPosteSifrant("", pm.vratiPostuPoID(System.Convert.ToInt64(red["ID"])), pm);
            return f.ShowDialog() == System.Windows.Forms.DialogResult.OK ? (object)f.id : null;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = System.Convert.ToInt64(red["ID"]);
            if (id == 0)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThisIsAPredefinedRecordAndCanNotBeDeletedButYouCanModifyIt"));
                return false;
            }
            if (!pm.izbrisiPostu(id))
            {
                Konstante.porukaBrisanjeNeuspjesno();
                return false;
            }
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            Posrednik.posta = pm.vratiPostuPoID(System.Convert.ToInt64(red["ID"]));
        }
    }
}
