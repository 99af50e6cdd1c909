/*
 * Accepts a decimal port number within a fixed range, with one value in that range excluded; a
 * null value is valid.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TelemetryManager
{
    public class PortValidation: ValidationRule
    {
        public PortValidation()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            if(value == null) { return ValidationResult.ValidResult; }

            int converted;

            // An empty or non-numeric string fails here, so unlike the CAN and IP rules an empty
            // field is reported as illegal.
            try
            {
                converted = int.Parse(value.ToString());
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "Illegal value");
            }

            // The accepted range is 10000 to 65535 inclusive, excluding 50002; e.g. 9999, 50002
            // and 65536 fail, 10000 passes.
            if (converted < 10000 || converted > 65535 || converted == 50002)
            {
                return new ValidationResult(false, "Illegal value");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}
