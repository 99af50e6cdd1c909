/*
 * Validates a hexadecimal CAN identifier typed into a bound field and returns a WPF
 * ValidationResult.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TelemetryManager
{
    public class CanIdValidation : ValidationRule
    {
        public CanIdValidation()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            // An empty field counts as valid, so the field may be left blank.
            if (string.IsNullOrEmpty(value.ToString())) { return ValidationResult.ValidResult; }

            uint converted;

            try
            {
                converted = uint.Parse(value.ToString(), NumberStyles.HexNumber);
            }
            catch(Exception e)
            {
                return new ValidationResult(false,"Illegal value");
            }

            // Accepts values up to 0x7F0 written with at least three characters: "7F0" and "010"
            // pass, "7F1" is too large and "10" is too short.
            if (converted > 0x7F0 || value.ToString().Length < 3)
            {
                return new ValidationResult(false, "Illegal value");
            } else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}
