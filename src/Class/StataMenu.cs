/*
 * Stores whether it is shown and where, as serializable public fields.
 */
using System;
using System.Drawing;

namespace PhoenixDLL.Class {
    [Serializable]
    public class StataMenu {
        public bool IsVisible = false;
        /// <summary>
        /// new Point() is the origin (0, 0).
        /// </summary>
        public Point Location = new Point();  
    }
}
