/*
 * Checks that a field holds a dotted IPv4 address, and accepts an empty field.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace TelemetryManager
{
    public class IpValidation : ValidationRule
    {
        public IpValidation()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (string.IsNullOrEmpty(value.ToString())) { return ValidationResult.ValidResult; }

            Regex regex = new Regex(@"^(?:(?:\d|[1-9]\d|1\d\d|2[0-4]\d|25[0-5])\.){3}(?:\d|[1-9]\d|1\d\d|2[0-4]\d|25[0-5])$");

            if (!(regex.IsMatch(value.ToString())))
            {
                return new ValidationResult(false, "Illegal ip value");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}
