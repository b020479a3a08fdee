/*
 * Event data carrying one BLM.SeparatorOptions value, fixed when the instance is constructed.
 */
using System;

namespace DataImportExport
{
	public class SeparatorOptionsEventArgs : EventArgs
	{
		readonly BLM.SeparatorOptions separatorOptions;

		public SeparatorOptionsEventArgs(BLM.SeparatorOptions separatorOptions)
		{
			this.separatorOptions = separatorOptions;
		}

		public BLM.SeparatorOptions SeparatorOptions => separatorOptions;
	}
}
