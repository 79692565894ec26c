/*
 * Wraps one reference in a settable box; the parameterless constructor leaves it null.
 */
namespace Ixvilix.Construction.Systems.Utility
{
	public class SelriniaCapsular<T> where T : class
	{
		public SelriniaCapsular ()
		{
			Value = default (T);
		}

		public SelriniaCapsular (T value)
		{
			Value = value;
		}

		public T Value
		{
			get; set;
		}
	}
}
