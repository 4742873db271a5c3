/*
 * Holds provider error details as read-only Error records and collects them in Errors, a list that
 * also implements the IErrors interface.
 */
using System.Collections.Generic;

namespace dorvaVo.DataLib {
	public class Error : IError {
		public string Description { get; private set; }
		public int HelpContext { get; private set; }
		public string HelpFile { get; private set; }
		public int NativeError { get; private set; }
		public int Number { get; private set; }
		public string Source { get; private set; }
		public string SQLState { get; private set; }

		public Error(string description, int helpContextId, string helpFile, int nativeError, int number, string source, string sqlState) {
			Description = description;
			HelpContext = helpContextId;
			HelpFile = helpFile;
			NativeError = nativeError;
			Number = number;
			Source = source;
			SQLState = sqlState;
		}
	}

	public class Errors : List<Error>, IErrors {
		/// <summary>
		/// Internal, so only code in this assembly creates error collections.
		/// </summary>
		internal Errors() {
		}

		IError IErrors.this[int index] { get { return this[index]; } }

		#region IErrors Members

		/// <summary>
		/// An IError that is not an Error instance makes this cast throw InvalidCastException.
		/// </summary>
		void IErrors.Add(IError item) {
			this.Add((Error)item);
		}

		#endregion
	}
}
