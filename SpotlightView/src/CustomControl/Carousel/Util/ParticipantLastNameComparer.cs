using System.Collections.Generic;
using System.Globalization;

namespace SpotlightView.CustomControl.Carousel.Util
{
    /// <summary>
    /// Orders last names by the current culture, case-sensitively, so the order can change with the
    /// user's locale.
    /// </summary>
    public class ParticipantLastNameComparer : Comparer<string>
    {
        /// <summary>
        /// Null sorts before any name, and two nulls compare as equal.
        /// </summary>
        public override int Compare(string lastName1, string lastName2)
        {
            // We are comparing here last name of the participant as a string so 
            // it is fine to use any CompareOptions 

            return string.Compare(
                    lastName1,
                    lastName2,
                    false,
                    CultureInfo.CurrentCulture);
        }
    }
}
