/*
 * Adds an increment to the rightmost digit of a string and carries into the digits to its left, so
 * "A1B" + 1 gives "A2B".
 */
using System;

namespace Selletec.ErpLink.Navision
{
	public class IdGenerator
	{
		public static string Next(string lastValue, int increment)
		{
			if (lastValue == null)
			{
				throw new ArgumentNullException("lastValue");
			}

			int symbol = lastValue.Length - 1;
			for (; symbol >= 0; symbol--)
			{
				if (char.IsDigit(lastValue[symbol]))
				{
					break;
				}
			}

			// With no digit, symbol stays -1, and a carry past the first character also reaches
			// -1; both end here as ApplicationException.
			try
			{
				return Next(lastValue, symbol, increment);
			}
			catch (IndexOutOfRangeException)
			{
				throw new ApplicationException(string.Format("Could not generate {0} + {1}", lastValue, increment));
			}
		}

		private static string Next(string value, int currentSymbol, int increment)
		{
			var symbol = value[currentSymbol];
			// A carry into a non-digit, as in "A9" + 1, fails here.
			if (!Char.IsDigit(symbol))
			{
				throw new ApplicationException(string.Format("Could not increment '{0}'", symbol));
			}

			int newSymbol = int.Parse(symbol.ToString()) + increment;

			var strNewSymbol = newSymbol.ToString();

			string newValue = value.Substring(0, currentSymbol) + strNewSymbol[strNewSymbol.Length - 1]
				+ value.Substring(currentSymbol + 1);

			if (newSymbol <= 9)
			{
				return newValue;
			}

			// Carry example: "A19" + 1 writes '0', then adds 1 to '1', giving "A20".
			return Next(newValue, currentSymbol - 1, newSymbol / 10);
		}
	}
}
