/*
 * Declares the two sex values, female then male.
 */
namespace PhoenixDLL.Class.Managers
{
    public enum Sex
    {
        Femme,
        Homme
    }
}
