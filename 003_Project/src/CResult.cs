/*
 * Holds one run's verdict, lot, tape, memo, two state bytes and two messages with error flags, all
 * reset by Clear so each new object starts unset.
 */
using System;

namespace Project
{
	public class CResult
	{
		public enum eResult { NG, OK, NOTSET }
		public eResult result;

		public DateTime startTime;
		public string Lot;
		public string Tape;
		public string Memo;

		public byte iState;
		public byte oState;


		public bool Msg1Error, Msg2Error;
		public string Msg1, Msg2;

		public CResult()
		{
			Clear();
		}
		public void Clear()
		{
			// NOTSET tells a run with no verdict yet apart from one judged NG or OK.
			this.result = eResult.NOTSET;

			this.startTime = DateTime.Parse("1982-11-23"); // dummy date
			this.Lot = string.Empty;
			this.Tape = string.Empty;
			this.Memo = string.Empty;

			this.iState = 0;
			this.oState = 0;

			// Message
			this.Msg1 = string.Empty;
			this.Msg2 = string.Empty;
			this.Msg1Error = false;
			this.Msg2Error = false;
		}


	}



}
