using System;
using System.Web;

namespace telvoFen.Enum
{
    /// <summary>
    /// Enum define the language: Viet Nam, English
    /// </summary>
    public enum ENLanguage
    {
        /// <summary>
        /// vi is 0, so an unset ENLanguage value defaults to vi.
        /// </summary>
        vi = 0,  // Viet Nam
        en = 1  // English
    }
}
