using System.Collections.Generic;
using System.Windows.Forms;
using AlmeNix.Ugostiteljstvo.Stolice;

namespace AlmeNix
{
    /// <summary>
    /// Hospitality window. Only its chair cache is used: the chairs read from STOLICE, by id, that
    /// NarudzbeUgostiteljstvoManager fills on first use and adds to.
    /// </summary>
    public class FormUgostiteljstvo : Form
    {
        public static Dictionary<int, Stolica> stoliceIzBaze = new Dictionary<int, Stolica>();
    }
}
