namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Les fiches du patient choisi; IsFilled reste faux tant qu'aucun patient n'est choisi.
    /// </summary>
    public class CardsInfo
    {
        public bool IsFilled = false;
        public string Biodynamics = "";
        public string Cards = "";
        public string HE = "";
        public string Kinergetique = "";
        public string Tab1 = "";
        public string Tab2 = "";
        public string Tab3 = "";
        public string Tab4 = "";
    }
}
