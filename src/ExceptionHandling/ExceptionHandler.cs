/*
 * Routes an exception to Logger, which writes its message, stack trace and any inner exceptions to
 * every observer.
 */
using System;

namespace TubeBox.ExceptionHandling
{
	public static class ExceptionHandler
	{
		public static void HandleException(Exception ex)
		{
			Type exType = ex.GetType();

			if (ex is ConversionException) { }
			
			else if (ex is DownloadException)
			{
				DownloadException de = ex as DownloadException;
				Entry entry = de.Entry;
			}
			
			Logger.LogException(ex);
		}
	}
}
