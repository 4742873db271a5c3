/*
 * Wraps a DbCommand's parameter collection behind IDataParameterCollection, with ADO-style name
 * handling. Every call goes straight through to the command's own Parameters, so this class holds
 * no parameters itself. Lookups by name try the name as given and then with an "@" prefix. Add
 * prefixes "@" and merges into an existing parameter of that name instead of adding a duplicate.
 */
using System.Data;
using System.Data.Common;
using System.Linq;

namespace dorvaVo.DataLib {
	public class ParameterCollection<ParameterType> : IDataParameterCollection 
		where ParameterType: DbParameter {
		private DbCommand _command;
		internal ParameterCollection(DbCommand command) {
			_command = command;
		}

		#region Find Methods
		public bool Contains(string parameterName) {
			return _command.Parameters.Contains(parameterName);
		}
		public int IndexOf(string parameterName) {
			return _command.Parameters.IndexOf(parameterName);
		}
		public void RemoveAt(string parameterName) {
			_command.Parameters.RemoveAt(parameterName);
		}
		/// <summary>
		/// Reads return null when neither the name nor its "@" form exists.
		/// </summary>
		public ParameterType this[string parameterName] {
			get { return FindParam(parameterName); }
			// An existing parameter, found under either form of the name, is replaced under its
			// own name; otherwise value is added as it is, without the "@" prefixing that Add
			// applies.
			set {
				var param = FindParam(parameterName);
				if(param != null)
					_command.Parameters[param.ParameterName] = value;
				else
					_command.Parameters.Add(value);
			}
		}

		object IDataParameterCollection.this[string parameterName] {
			// The explicit interface indexer skips the "@" fallback and uses the name exactly as
			// given.
			get { return _command.Parameters[parameterName]; }
			set { _command.Parameters[parameterName] = (DbParameter)value; }
		}

		private ParameterType FindParam(string name) {
			// commands usually have params named like "@paramName"; look up the name as given and with "@"
			if(_command.Parameters.Contains(name)) return (ParameterType)_command.Parameters[name];
			if(_command.Parameters.Contains("@" + name)) return (ParameterType)_command.Parameters["@" + name];
			return default(ParameterType);
		}
		#endregion

		/// <summary>
		/// Appends the specified value to parameter collection. If parameter with the same Name is already in the collection, replaces Value and Direction properties of that parameter and does NOT add new parameter. 
		/// </summary>
		/// <param name="value">The object to add to the System.Data.Common.DbParameterCollection.</param>
		/// <returns>The index of the new System.Data.Common.DbParameter object.</returns>
		public int Add(ParameterType value) {
			// For example, a parameter named "id" becomes "@id" before the lookup.
			if(!value.ParameterName.StartsWith("@")) {
				value.ParameterName = "@" + value.ParameterName;
			}
			if(!_command.Parameters.Contains(value.ParameterName))
				return _command.Parameters.Add(value);
			else {
				_command.Parameters[value.ParameterName].Value = value.Value;
				_command.Parameters[value.ParameterName].Direction = value.Direction;
				return _command.Parameters.IndexOf(value.ParameterName);
			}
		}
		public void Clear() {
			_command.Parameters.Clear();
		}
		public bool Contains(ParameterType value) {
			return _command.Parameters.Contains(value);
		}
		public int IndexOf(ParameterType value) {
			return _command.Parameters.IndexOf(value);
		}
		public void Insert(int index, ParameterType value) {
			_command.Parameters.Insert(index, value);
		}
		public bool IsFixedSize {
			get { return false; }
		}
		public bool IsReadOnly {
			get { return false; }
		}
		/// <summary>
		/// Private, so removing a parameter object from outside goes through the IList.Remove
		/// member.
		/// </summary>
		private void Remove(ParameterType value) {
			_command.Parameters.Remove(value);
		}
		public void RemoveAt(int index) {
			_command.Parameters.RemoveAt(index);
		}
		public ParameterType this[int index] {
			get { return (ParameterType)_command.Parameters[index]; }
			set { _command.Parameters[index] = value; }
		}
		public void CopyTo(System.Array array, int index) {
			_command.Parameters.CopyTo(array, index);
		}
		public int Count {
			get { return _command.Parameters.Count; }
		}
		/// <summary>
		/// Reports the collection as unsynchronized and offers no sync root object.
		/// </summary>
		public bool IsSynchronized {
			get { return false; }
		}
		public object SyncRoot {
			get { return null; }
		}
		public System.Collections.IEnumerator GetEnumerator() {
			return _command.Parameters.GetEnumerator();
		}
		/// <summary>
		/// An overridable hook that does nothing here.
		/// </summary>
		public virtual void Refresh() {

		}

		#region IList Explicit Members
		/// <summary>
		/// The non-generic IList members pass objects straight to the command's collection, without
		/// the "@" prefixing or duplicate merging that Add applies.
		/// </summary>
		int System.Collections.IList.Add(object value) {
			return _command.Parameters.Add(value);
		}

		void System.Collections.IList.Clear() {
			_command.Parameters.Clear();
		}

		bool System.Collections.IList.Contains(object value) {
			return _command.Parameters.Contains(value);
		}

		int System.Collections.IList.IndexOf(object value) {
			return _command.Parameters.IndexOf(value);
		}

		void System.Collections.IList.Insert(int index, object value) {
			_command.Parameters.Insert(index, value);
		}

		void System.Collections.IList.Remove(object value) {
			_command.Parameters.Remove(value);
		}

		void System.Collections.IList.RemoveAt(int index) {
			_command.Parameters.RemoveAt(index);
		}

		object System.Collections.IList.this[int index] {
			get { return _command.Parameters[index]; }
			set { _command.Parameters[index] = (DbParameter)value; }
		}
		#endregion

	}
}
