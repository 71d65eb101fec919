/*
 * Holds a visibility flag and a screen point, both serializable together.
 */
using System;
using System.Drawing;

namespace PhoenixDLL.Class {
    [Serializable]
    public class PagaMenu {
        public bool IsVisible = false;
        /// <summary>
        /// A new instance starts at (0, 0) until this is set.
        /// </summary>
        public Point Location = new Point();  
    }
}
