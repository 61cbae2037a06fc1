/*
 * Adds a whole-number offset to a numeric bound value, or subtracts it; the offset and its sign
 * come from the binding parameter. It works in one direction only.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace Enterprise.Ui.Mmc.Presentation.Converters
{
	public sealed class MathConverter: IValueConverter
	{
		#region IValueConverter Members

		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is double)
			{
				// NaN or infinite doubles return 0 at once, before the parameter is read.
				if (double.IsNaN((double)value) || double.IsInfinity((double)value))
				{
					return 0;
				}
			}

			// The first sign-and-digits run in the parameter is used: "-4" gives sign "-" and
			// operand 4, and "x+3y" gives "+" and 3. A parameter with no such run leaves the
			// operand empty, so the parse below fails.
			var match = _arithmeticRegex.Match(parameter.ToString());

			if (match.Groups.Count != 3)
			{
				throw new Exception(string.Format("Expected number of groups for match is 3, actual - is {0}.", match.Groups.Count));
			}

			var sign = match.Groups[1].Value;
			var operandValue = match.Groups[2].Value;

			int convertedOperand;
			if (!int.TryParse(operandValue, out convertedOperand))
			{
				throw new InvalidOperationException("Can't convert value " + operandValue + ".");
			}

			// Convert.ToInt32 rounds a double to the nearest integer, so value 10.6 with parameter
			// "-4" returns 11 - 4 = 7.
			var sourceOperand = Convert.ToInt32(value);

			switch (sign)
			{
				case "+":
					return sourceOperand + convertedOperand;

				case "-":
					return sourceOperand - convertedOperand;
			}

			throw new InvalidOperationException("Operation " + sign + " is not supported.");
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("The method or operation is not supported.");
		}
		#endregion

		#region Fields

		private readonly Regex _arithmeticRegex = new Regex("([+-])(\\d+)", RegexOptions.Compiled);

		#endregion
	}
}
