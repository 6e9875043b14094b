namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// A field of a Navision table: its name and number.
	/// </summary>
	public class NavisionField
	{
		public string Name { get; private set; }

		public int Number { get; private set; }

		public NavisionField(string name, int number)
		{
			Name = name;
			Number = number;
		}
	}
}
