// Stands in for Photon's ExitGames.Client.Photon.Hashtable: a Dictionary<object, object> whose indexer answers
// null for a missing key, as Photon's does.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object value; TryGetValue(key, out value); return value; }
			set { base[key] = value; }
		}

		// Photon's merge of changed properties into cached ones: a null value removes its key.
		internal void Merge(Hashtable changed)
		{
			foreach (KeyValuePair<object, object> kv in changed)
			{
				if (kv.Value == null) Remove(kv.Key);
				else base[kv.Key] = kv.Value;
			}
		}
	}
}
