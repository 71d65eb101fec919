/*
 * A serializable pair of a flag that starts false and a screen location.
 */
using System;
using System.Drawing;

namespace PhoenixDLL.Class {
    [Serializable]
    public class PotoMenu {
        public bool IsVisible = false;
        public Point Location = new Point();  
    }
}
