/*
 * Serializable holder for one menu's position and visibility flag, kept inside Options.
 */
namespace PhoenixDLL.Class
{
    using System;
    using System.Drawing;

    [Serializable]
    public class PegaMenu
    {
        public System.Drawing.Point ManagmentLocation = new System.Drawing.Point();
        public bool ManagmentVisible;
    }
}
