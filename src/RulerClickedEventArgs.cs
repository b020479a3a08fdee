/*
 * Event data carrying one integer selector position.
 */
using System;

namespace DataImportExport
{
	public class RulerClickedEventArgs : EventArgs
	{
		public RulerClickedEventArgs(int selectorPosition)
		{
			SelectorPosition = selectorPosition;
		}

		public int SelectorPosition { get; private set; }
	}
}
