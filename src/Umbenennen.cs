namespace DigiJay
{
    /// <summary>
    /// Fragt einen neuen Namen ab, vorbelegt mit dem bisherigen
    /// </summary>
    public class Umbenennen : Neue_Gruppe
    {
        public Umbenennen(string name)
        {
            this.Name = "Umbenennen";
            this.Text = "Umbenennen";
            kLabelName.Values.Text = "Neuer Name:";
            kTextName.Text = name;
            kTextName.SelectAll();
        }
    }
}
