/*
 * Declares the side-menu position enum and two event-handler delegate types with the usual sender
 * and EventArgs signature.
 */
using System;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// Position du menu latéral.
    /// </summary>
    [Serializable]
    public enum DeckPosition
    {
        Haut,
        Bas,
        Gauche,
        Droite
    }

    public delegate void OnOptionChangedHandler(object sender, EventArgs e);

    public delegate void OnRestardNeededHandler(object sender, EventArgs e);
}
