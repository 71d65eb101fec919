/*
 * Serializable holder for the positions and visibility flags of three menus, kept inside Options
 * and saved with it; points start at 0,0 and flags at false.
 */
namespace PhoenixDLL.Class
{
    using System;
    using System.Drawing;

    [Serializable]
    public class PataMenu
    {
        public System.Drawing.Point GeneralLocation = new System.Drawing.Point();
        public bool GeneralVisible;
        public System.Drawing.Point PageStyleLocation = new System.Drawing.Point();
        public bool PageStyleVisible;
        public System.Drawing.Point SeekCancelLocation = new System.Drawing.Point();
        public bool SeekCancelVisible;
    }
}
