namespace Valsanex
{
    /// <summary>
    /// Has no members yet.
    /// </summary>
    class Daten
    {
        public Daten()
        {
            
        }
    }
}
