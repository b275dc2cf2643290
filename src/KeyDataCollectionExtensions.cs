using IniParser.Model;

namespace DraveTra.RenriMex
{
    public static class KeyDataCollectionExtensions
    {
        /// <summary>
        /// Setzt den Wert eines Schlüssels und legt ihn an, wenn er fehlt
        /// </summary>
        public static void TryAddOrSet(this KeyDataCollection keys, string key, string value)
        {
            keys[key] = value;
        }
    }
}
