/*
 * Holds a record's primary key as parallel arrays of fields and values, paired by index.
 */
using System;

namespace Selletec.ErpLink.Navision
{
	public class PrimaryKeyInfo
	{
		private NavisionField[] _fileds;
		public NavisionField[] Fileds
		{
			get { return _fileds; }
		}

		private object[] _values;
		public object[] Values
		{
			get { return _values; }
		}

		public PrimaryKeyInfo(
			NavisionField[] fileds,
			object[] values
			)
		{
			// Both arrays must be non-empty and equal in length, so Fileds[i] always has a
			// Values[i]; the arrays are kept by reference.
			if (fileds == null || fileds.Length == 0)
			{
				throw new ArgumentException("is null or empty", "fileds");
			}
			if (values == null || values.Length == 0)
			{
				throw new ArgumentException("is null or empty", "values");
			}
			if (fileds.Length != values.Length)
			{
				throw new ArgumentException("Length of argument 'fields' must be equals to length of argument 'length'");
			}

			_fileds = fileds;
			_values = values;
		}
	}
}
