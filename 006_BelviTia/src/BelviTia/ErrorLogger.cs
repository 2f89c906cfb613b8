/*
 * Abstract error sink: log an entry or a message, count entries, fetch one by index.
 */
namespace BelviTia
{
	internal abstract class ErrorLogger 
	{
		public abstract void LogError(ErrorEntry a);

		public abstract void LogError(string a);

		public abstract int NumErrors();

		public abstract void GetError(int a, ref ErrorEntry b);
	}
}
