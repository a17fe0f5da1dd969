namespace AlmeNix
{
  partial class FormIzaberiSkladiste
  {
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button buttonIspisStanja;
    private System.Windows.Forms.TextBox textBoxBrojSkladista;
    private System.Windows.Forms.CheckBox checkBoxArtikliSKolicinomNijeNula;
    private System.Windows.Forms.Label label4;
  }
}
