namespace TestCSharpLibrary
{
	public class TestCSharpLibrary
	{
		/// <summary>
		/// Plain float product; overflow gives infinity rather than throwing.
		/// </summary>
		public static float SharpMultiply(float a, float b)
		{
			return a * b;
		}
	}
}
