namespace App.Localization
{
	/// <summary>
	/// Index entry of one phrase group: the stream offset of its first phrase and the number of
	/// phrases in it.
	/// </summary>
	public struct ResourceEntry
	{
		public int Offset;
		public int Length;
	}
}
