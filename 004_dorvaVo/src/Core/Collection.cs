/*
 * Keeps items in two stores: a list whose slot 0 holds a default(T) placeholder so that items are
 * numbered from 1, and a string-keyed map to the same values. A key is turned into a position by
 * searching the list for its value, so keys follow values rather than positions. The class's own
 * Add, Remove and object indexer keep both stores in step. The explicit dictionary members work on
 * the key map alone, and the non-generic IList members work on the raw list, placeholder included.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace dorvaVo.Core
{
   [Serializable]
   public class Collection<T> : IDictionary<string, T>, IDictCollection, IList
   {

      #region Members
           

      /// <summary>
      /// When true, the constructor puts the placeholder at list index 0, Count subtracts it, Clear
      /// keeps it and the typed enumerator skips it; nothing changes this flag after construction.
      /// </summary>
      private Boolean OneBased = true;
      /// <summary>
      /// Maps each key to a value, not to a position; an item added without a key never appears
      /// here.
      /// </summary>
      private Dictionary<string, T> keyData = new Dictionary<string, T>();
      /// <summary>
      /// Holds the items in order; because of the placeholder, a list index equals the item number.
      /// </summary>
      private List<T> listData = new List<T>();
      #endregion

      #region Constructor Functions

      public Collection()
      {
         if (OneBased) listData.Add(default(T)); // add a dummy in position "0" so the list will be based at 1
      }
      #endregion

      //---------------------------------------------------------------------------

      private int GetIndex(object Key_Or_Index)
      {
         // Every string is taken as a key, so "2" looks up a key named 2 rather than position 2.
         if (Key_Or_Index is string) return GetFromKey(Key_Or_Index);
         else return GetFromIndex(Key_Or_Index);
      }
      //---------------------------------------------------------------------------
      private int GetFromKey(object key)
      {
         string strName = "";

         if (key is string)
         {
            strName = key.ToString();
            if (keyData.ContainsKey(strName))
            {
               // LastIndexOf uses the default equality of T, so when equal items repeat the key
               // resolves to the later one. Example: list [placeholder, A, B, A] with key k -> A
               // gives 3.
               return listData.LastIndexOf(keyData[strName]);
            }
         }
         return -1;
      }
      //---------------------------------------------------------------------------
      private int GetFromIndex(object Index)
      {
         // An int is returned unchanged with no range check; the later list access throws when it
         // is out of range.
         if (Index is int) return (int)Index;
         else
         {
            Int32Converter converter = new Int32Converter();
            if (converter.CanConvertFrom(Index.GetType()))
            {
               // Exceptions from ConvertFrom are not caught here.
               return (int)converter.ConvertFrom(Index);
            }
            else
            {
               // Reached only for non-string input the converter rejects; a number of another type
               // (a VB Long, Integer or Double) is converted to a position.
               if ((Index as string) == null && !(Index is char))
               {
                  if (!(Index is char[]))
                  {
                     // Fatal exceptions pass through unchanged; any other failure from
                     // ConversionHelper.ToInt becomes an ArgumentException.
                     try { return ConversionHelper.ToInt(Index); }
                     catch (StackOverflowException) { throw; }
                     catch (OutOfMemoryException) { throw; }
                     catch (System.Threading.ThreadAbortException) { throw; }
                     catch
                     {
                        throw new ArgumentException("Argument_InvalidValue1");
                     }
                  }
               }
               // A char or char[] reaches this point, and the -1 is treated by callers as not
               // found.
               return -1;
            }
         }
      }
      #region IList

      public int Count
      {
         get
         {
            // After two Adds the list has 3 slots and Count is 2.
            if (OneBased)
               return listData.Count - 1;
            else
               return listData.Count;
         }
      }

      #region IList Members

      /// <summary>
      /// Empties the key map and the list; only the placeholder stays.
      /// </summary>
      public void Clear()
      {
         keyData.Clear();
         // The start index skips the placeholder, and Count is read before the call, so the whole
         // tail is removed.
         listData.RemoveRange(OneBased ? 1 : 0, Count);
      }

      public List<T>.Enumerator GetEnumerator()
      {
         // The enumerator is a struct, and MoveNext on this copy moves it onto the placeholder. A
         // foreach calls MoveNext first, so it starts at item 1.
         List<T>.Enumerator enumerator = listData.GetEnumerator();

         if (OneBased)
            enumerator.MoveNext();

         return enumerator;
      }
        #endregion
        #endregion

        #region Key Functions

        public Dictionary<string, T>.KeyCollection Keys
      {
         get { return keyData.Keys; }
      }

      public Boolean ContainsKey(string key)
      {
         return keyData.ContainsKey(key);
      }

      #endregion

      #region Add And Remove
   
      /// <summary>
      /// A non-empty key is added, or its value is replaced. Replacing leaves the old item in the
      /// list without a key. With a null or empty key the item is unkeyed.
      /// </summary>
      public void Add(T value, String key = null, object beforeIndex = null, object afterIndex = null)
      {
         if (!String.IsNullOrEmpty(key))
         {
            if (!keyData.ContainsKey(key))
            {
               keyData.Add(key, value);
            }
            keyData[key] = value;
         }

         // With no position given, the item is appended, so its number equals the new Count.
         if (beforeIndex == null && afterIndex == null) { listData.Add(value); }
         else
         {
            int nIndex = -1;
            // A position given as a string is a key, as in VB.
            if (beforeIndex != null) nIndex = GetIndex(beforeIndex);
            // afterIndex is applied last, so it wins when both are given. Example: afterIndex 2
            // inserts at list index 3, making the new item item 3. beforeIndex 2 inserts at index
            // 2, and the old item 2 becomes item 3.
            if (afterIndex != null) nIndex = GetIndex(afterIndex) + 1;

            // A before position that resolves to -1 makes the item be appended.
            if ((nIndex == -1)) listData.Add(value); else listData.Insert(nIndex, value);

         }

         
      }
           
      public bool Contains(string key)
      {
         return keyData.ContainsKey(key);
      }

      /// <summary>
      /// The index goes to the list as given, so 1 is the first real item and 0 removes the
      /// placeholder. The key that points at the removed item goes with it.
      /// </summary>
      public void Remove(int index)
      {
         // The key map is changed inside the foreach, but the break follows at once, so the
         // enumerator never moves after the change. Only the first key whose value resolves to
         // this index is dropped.
         foreach (string key in keyData.Keys)
            if (GetFromKey(key) == index) { keyData.Remove(key); break; }
         // Later items move down one number; their keys still resolve, because keys follow values.
         listData.RemoveAt(index);
      }

      public void Remove(string key)
      {
         if (keyData.ContainsKey(key))
         {
            // Removes the item at the key's position, the one a read by the key gives, and the key.
            int index = GetFromKey(key);
            // The check index > 0 keeps the placeholder at 0 from being removed.
            if (index > 0) listData.RemoveAt(index);
            keyData.Remove(key);
         }
      }

      #endregion

        #region Accessor Functions

 
      /// <summary>
      /// This is a raw list index with no conversion; an int argument selects this overload over
      /// the object one.
      /// </summary>
      public T this[int index]
        {
            get { return listData[index]; }
            set { listData[index] = value; }
        }

      public T this[object Index_Or_Key]
      {
         get
         {
            int nIndex =GetIndex(Index_Or_Key);
            // -1 comes from a missing key or a char input. An int out of range does not reach this
            // throw; it fails in the list instead.
            if (nIndex == -1) throw new System.IndexOutOfRangeException("Index of array was out of range, or key not found");
                
            return listData[nIndex];
         }
         set
         {
            int nIndex = GetIndex(Index_Or_Key);
            if (nIndex == -1) throw  new System.IndexOutOfRangeException("Index of array was out of range, or key not found");
            // Set through a key, the key gives the new value too.
            listData[nIndex] = value;
            if (Index_Or_Key is string) keyData[(string)Index_Or_Key] = value;
         }
      }
      #endregion

      #region IDict Members are strange, we don't support them all
            //---------------------------------------------------------------------------
            void IDictionary<string, T>.Add(string key, T value)
      {
         // This goes through the class Add, so the item is appended to the list as well as keyed,
         // and a duplicate key replaces the value instead of throwing.
         Add(value, key);
      }

      bool IDictionary<string, T>.TryGetValue(string key, out T value)
      {
         if (ContainsKey(key))
         {
            value = keyData[key];
            return true;
         }

         value = default(T);
         return false;
      }

      /// <summary>
      /// Only keyed values are included; unkeyed items are absent.
      /// </summary>
      ICollection<T> IDictionary<string, T>.Values
      {
         get { return keyData.Values; }
      }

      /// <summary>
      /// Because this is private, a string argument from outside binds to the object indexer, which
      /// resolves a position. Inside the class, this indexer reads and writes the key map only.
      /// </summary>
      private T this[string key]
      {
         get { return keyData[key]; }
         set
         {
            keyData[key] = value;
         }
      }
      //---------------------------------------------------------------------------
      bool ICollection<KeyValuePair<string, T>>.IsReadOnly
      {
         get { return false; }
      }
      //---------------------------------------------------------------------------
      IEnumerator<KeyValuePair<string, T>> IEnumerable<KeyValuePair<string, T>>.GetEnumerator()
      {
         // The typed key/value enumerator walks the key map, so unkeyed items are skipped.
         return keyData.GetEnumerator();
      }
      //---------------------------------------------------------------------------
      public bool TryGetValue(string key, out object value)
      {
         // On a miss, value is default(T), boxed.
         if (ContainsKey(key))
         {
            value = keyData[key];
            return true;
         }

         value = default(T);
         return false;
      }
      //---------------------------------------------------------------------------
      IEnumerator IEnumerable.GetEnumerator()
      {
         // Returns the enumerator that skips the placeholder, boxed.
         return GetEnumerator();
      }

      #endregion  
   
      #region IList Members

      ICollection<string> IDictionary<string, T>.Keys
      {
         get { return keyData.Keys; }
      }

      public bool IsReadOnly
      {
         get { return ((IList)listData).IsReadOnly; }
      }

      public bool IsFixedSize
      {
         get { return ((IList)listData).IsFixedSize; }
      }

      public object SyncRoot
      {
         get { return ((System.Collections.ICollection)listData).SyncRoot; }
      }

      public bool IsSynchronized
      {
         get { return ((System.Collections.ICollection)listData).IsSynchronized; }
      }

      /// <summary>
      /// The non-generic IList members pass raw indices and values to the list and update no keys;
      /// index 0 here is the placeholder.
      /// </summary>
      object IList.this[int index]
      {
         get
         {
            return ((IList)listData)[index];
         }
         set
         {
            ((IList)listData)[index] = value;
         }
      }

      /// <summary>
      /// Only the key is removed; its item stays in the list.
      /// </summary>
      bool IDictionary<string, T>.Remove(string key)
      {
         return keyData.Remove(key);
      }

      T IDictionary<string, T>.this[string key]
      {
         get
         {
            // Reads and writes touch the key map only. A key set here can name a value absent from
            // the list, and GetFromKey then returns -1.
            return keyData[key];
         }
         set
         {
            keyData[key] = value;
         }
      }
      //---------------------------------------------------------------------------
      public void Add(KeyValuePair<string, T> item)
      {
         // Dictionary.Add throws on a duplicate key, unlike the class Add, and nothing is added to
         // the list.
         keyData.Add(item.Key, item.Value);
      }

      public bool Contains(KeyValuePair<string, T> item)
      {
         return ((ICollection<KeyValuePair<string, T>>)keyData).Contains(item);
      }
      //---------------------------------------------------------------------------
      public void CopyTo(KeyValuePair<string, T>[] array, int arrayIndex)
      {
         ((ICollection<KeyValuePair<string, T>>)keyData).CopyTo(array, arrayIndex);
      }
      //---------------------------------------------------------------------------
      public bool Remove(KeyValuePair<string, T> item)
      {
         return ((ICollection<KeyValuePair<string, T>>)keyData).Remove(item);
      }
      //---------------------------------------------------------------------------
      public int Add(object value)
      {
         // Appends to the list and returns the raw list index, which with the placeholder equals
         // the item number; the list's non-generic Add rejects a value that is not a T.
         return ((IList)listData).Add(value);
      }
      //---------------------------------------------------------------------------
      public bool Contains(object value)
      {
         // Searches the whole list including the placeholder, so a value equal to default(T) is
         // found at index 0.
         return ((IList)listData).Contains(value);
      }
      //---------------------------------------------------------------------------
      public int IndexOf(object value)
      {
         // Returns a raw list index, so the first real item gives 1 and the placeholder gives 0.
         return ((IList)listData).IndexOf(value);
      }
      //---------------------------------------------------------------------------
      public void Insert(int index, object value)
      {
         ((IList)listData).Insert(index, value);
      }
      //---------------------------------------------------------------------------
      public void Remove(object value)
      {
         ((IList)listData).Remove(value);
      }
      //---------------------------------------------------------------------------
      public void RemoveAt(int index)
      {
         ((IList)listData).RemoveAt(index);
      }
      //---------------------------------------------------------------------------
      public void CopyTo(Array array, int index)
      {
         ((System.Collections.ICollection)listData).CopyTo(array, index);
      }
      //---------------------------------------------------------------------------

      object IDictCollection.this[string key]
      {
         get
         {
            return keyData[key];
         }
         set
         {
            // The cast throws InvalidCastException when value is not a T; only the key map is
            // written.
            keyData[key] = (T)value;
         }
      }
      #endregion







   }
}
