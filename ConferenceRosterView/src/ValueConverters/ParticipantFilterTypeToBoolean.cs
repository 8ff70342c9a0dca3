/*
 * Converts between a filter type and a boolean, so that each option bound with its own filter type
 * as the parameter reads as checked only when it matches the model's value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ConferenceRosterView.Enumerations;

namespace ConferenceRosterView.ValueConverters
{
    public class ParticipantFilterTypeToBoolean : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool returnValue = false;
            

            // Both unboxing casts throw if value or parameter is not a boxed
            // ParticipantFilterType, for example null or a plain string.
            ParticipantFilterType modelFilterType = (ParticipantFilterType)value;
            ParticipantFilterType passedFilterType = (ParticipantFilterType)parameter;

            if (modelFilterType == passedFilterType)
            {
                returnValue = true;
                currentFilterType = modelFilterType;
            }

            return returnValue;
        }

        /// <summary>
        /// Shared by both directions on this converter instance, so ConvertBack with false returns
        /// the last matched or checked type rather than its own parameter.
        /// </summary>
        ParticipantFilterType currentFilterType = ParticipantFilterType.All;
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if((bool)value)
            {
                currentFilterType = (ParticipantFilterType)parameter;
            }
            return currentFilterType;
        }
    }
}
