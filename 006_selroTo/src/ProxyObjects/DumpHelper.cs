/*
 * Writes text dumps of objects and compares two object trees side by side in two columns.
 * DumpValueTypes flattens an object's simple property values onto one line. Join walks two
 * collections in step and pairs items by Id. DumpObjects then writes each pair or lone item under
 * a header and hands matched pairs to MetaProxy.Join for deeper comparison. Every row goes through
 * JoinStrings, which wraps both texts at 50 characters and lines up the right column. The indent
 * grows by DumpNodeLevel at each level.
 */
using System;
using System.Reflection;
using System.Text;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
	internal static class DumpHelper
	{
		/// <summary>
		/// Appended to the indent once per nesting level, so each deeper node starts one "|" and
		/// tab further right.
		/// </summary>
		public const string DumpNodeLevel = "|\t";
		private const char white = ' ';
		private const int whiteCount = 8;
		/// <summary>
		/// Width of each text column in JoinStrings. The left column is padded to this width plus
		/// whiteCount spaces, so the right column starts 58 characters after the indent.
		/// </summary>
		public const int MaxStrSizeToWrap = 50;
		private const string formatDumpHeader = "{0}{1}: \"{2}\"; ";

		/// <summary>
		/// Emits " Name='value';" for each public instance property except Text whose value is a
		/// value type or string. Null and other reference values are skipped. A getter that throws,
		/// such as an indexer called without arguments, is recorded as " Name: failed(message);"
		/// and the loop goes on.
		/// </summary>
		public static string DumpValueTypes(object parseObject)
		{
			StringBuilder sb = new StringBuilder();

			Type parseObjectType = parseObject.GetType();
			BindingFlags bindingFlags =	BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;

			PropertyInfo[] properties = parseObjectType.GetProperties(bindingFlags);

			object value;

			foreach( PropertyInfo p in properties)
			{
				if(string.Compare(p.Name,"Text")!=0)
				{
					try
					{
						value = parseObjectType.InvokeMember(p.Name, bindingFlags, null, parseObject, null);
						if( value is ValueType || value is String)
						{
							sb.AppendFormat(" {0}='{1}';", p.Name, value);
						}
					}
					catch(Exception ex)
					{
						sb.AppendFormat(" {0}: failed({1});", p.Name, ex.Message);
					}
				}
			}
			// Strips newlines so a multi-line string value cannot break the one-line result.
			sb.Replace(Environment.NewLine, string.Empty);
			return sb.ToString();
		}

		/// <summary>
		/// For example, offset "|\t", metaName "Cube" and Id "C1" give |\tCube: "C1"; followed by a
		/// space.
		/// </summary>
		public static string FormatHeader(string offset, string metaName, string Id)
		{
			return string.Format(formatDumpHeader, offset, metaName, Id);
		}

		/// <summary>
		/// Pairs items by Id with two cursors, each searching only forward in the other collection.
		/// Example: coll1 Ids [A,B] and coll2 Ids [A,C]. A matches at both cursors and is dumped as
		/// a pair. B is not found in coll2 from index 1, so it is dumped alone on the left. C is
		/// then searched in coll1 from index 2, is not found, and is dumped alone on the right.
		/// </summary>
		public static void Join(IDumpWriter dumpWriter, string intend, IDumpCollection coll1, IDumpCollection coll2)
		{
			// When both collections are null or have no cached items, nothing is written, not even
			// the header line.
			if(coll1 == null || coll1.CacheCount == 0)
			{
				if(coll2 == null || coll2.CacheCount == 0)
				{
					return;
				}
			}
			dumpWriter.Write(JoinStrings(intend,
				coll1 == null || coll1.CacheCount == 0 ? string.Empty : coll1.Text,
				coll2 == null || coll2.CacheCount == 0 ? string.Empty : coll2.Text));
			intend+=DumpNodeLevel;
			int i1=0,i2=0;
			int count1 = coll1==null ? 0 : coll1.CacheCount;
			int count2 = coll2==null ? 0 : coll2.CacheCount;
			while(i1 < count1 || i2 < count2)
			{
				if(i1 < count1)
				{
					bool hasInner = false;
					int loc;
					for(loc = i2; loc < count2; loc++)
					{
						if(0== string.Compare(coll1.CacheItem(i1).Id, coll2.CacheItem(loc).Id))
						{
							// Same Id at both cursors, so the pair is compared in depth. Positions
							// are 1-based, or -1 (not printed) when that collection's order is
							// undefined.
							if(i2 == loc)
							{
								DumpObjects(dumpWriter, intend,
									coll1.OrderDefined ? i1+1 : -1, coll1.CacheItem(i1), 
									coll2.OrderDefined ? loc+1 : -1, coll2.CacheItem(loc));
								hasInner = true;
							}
							else
							{
								// The match lies further on in coll2, so only this item is dumped,
								// tagged with loc, the zero-based index where its match sits.
								DumpObjects(dumpWriter, intend, 
									coll1.OrderDefined ? i1+1 : -1, coll1.CacheItem(i1), loc, true);
							}
							break;
						}
					}
					// loc equals count2 only when the search found no match, which includes a null
					// or empty coll2.
					if(loc == count2)
					{
						DumpObjects(dumpWriter, intend, coll1.CacheItem(i1), null);// не обнаружены подобные.
					}
					i1++;
					if(hasInner)//присутствует Id - оба массива дернулись на одну  итерацию.
					{
						i2++;
						continue;
					}
				}
				// Also runs after an unpaired coll1 item, so its search starts from the already
				// advanced i1.
				if(i2 < count2)
				{
					int loc;
					for(loc = i1; loc < count1; loc++)
					{
						if(0== string.Compare(coll2.CacheItem(i2).Id, coll1.CacheItem(loc).Id))
						{
							DumpObjects(dumpWriter, intend, coll2.OrderDefined ? i2+1 : -1, coll2.CacheItem(i2), loc, false);
							break;
						}
					}
					if(loc == count1)
					{
						DumpObjects(dumpWriter, intend, null, coll2.CacheItem(i2));// проитерированна вся внутреняя коллекция следует вывести элемент, как отсутствующий в первой(нет pos1).
					}
					i2++;
				}
			}
		}
		
		public static void DumpObjects(IDumpWriter dumpWriter, string intend, IInlineDumpObject dump1, IInlineDumpObject dump2)
		{
			DumpObjects(dumpWriter, intend, -1, dump1, -1, dump2);
		}

		/// <summary>
		/// Writes the two texts as a header, prefixed "N) " when a position is positive, then the
		/// indent and 108 dots. It then goes one level deeper. Two present items are compared
		/// through dump2's MetaProxy.Join, and a single item is shown against "&lt;empty&gt;". If
		/// both are null, only the "&lt;empty&gt;" header and the dots are written.
		/// </summary>
		public static void DumpObjects(IDumpWriter dumpWriter, string intend, int pos1, IInlineDumpObject dump1,
			int pos2, IInlineDumpObject dump2)
		{
			string formatPos = "{0}) {1}";
			string header = JoinStrings(intend,
				pos1 <= 0 ? (dump1==null ? "<empty>": dump1.Text) : string.Format(formatPos,pos1, dump1.Text),
				pos2 <= 0 ? (dump2==null ? "<empty>": dump2.Text) : string.Format(formatPos,pos2, dump2.Text));

			dumpWriter.Write(header);
			dumpWriter.Write(intend);
			dumpWriter.Write('.',108);
			dumpWriter.WriteLine(String.Empty);
			intend+=DumpNodeLevel;
			// dump2 must be a MetaProxy, otherwise this cast throws InvalidCastException.
			if(dump2!=null && dump1!= null)
			{
				((MetaProxy)dump2).Join(dumpWriter,  intend, dump1);
			}
			else if(dump1 == null)
			{
				DumpSingleObject(dumpWriter, intend, dump2, false);
			}
			else if(dump2 == null)
			{
				DumpSingleObject(dumpWriter, intend, dump1, true);
			}
		}

		/// <summary>
		/// cache1 true puts the item on the left and "located at N pos." on the right; false swaps
		/// the two columns. The item is then shown against "&lt;empty&gt;" one level deeper.
		/// </summary>
		private static void DumpObjects(IDumpWriter dumpWriter, string intend, int dmpOrder, IInlineDumpObject dump,
			int pos, bool cache1)
		{
			string strOrder;
			if(dmpOrder > 0)
			{
				strOrder = string.Format("{0}) {1}",dmpOrder, dump.Text);
			}
			else
			{
				strOrder = dump.Text;
			}
			if(cache1)
			{
				dumpWriter.Write(JoinStrings(intend, strOrder, string.Format("located at {0} pos.", pos)));
			}
			else
			{
				dumpWriter.Write(JoinStrings(intend, string.Format("located at {0} pos.", pos), strOrder));
			}
			dumpWriter.Write(intend);
			dumpWriter.Write('.',108);
			dumpWriter.WriteLine(String.Empty);
			intend+=DumpNodeLevel;
			DumpSingleObject(dumpWriter, intend, dump, cache1);
		}

		/// <summary>
		/// cache1 true means the item belongs to the first collection, so its text goes in the left
		/// column.
		/// </summary>
		private static void DumpSingleObject(IDumpWriter dumpWriter, string intend, IInlineDumpObject dump, bool cache1)
		{
			if(cache1)
			{
				dumpWriter.Write(JoinStrings(intend, dump.Text, "<empty>"));
			}
			else
			{
				dumpWriter.Write(JoinStrings(intend, "<empty>", dump.Text));
			}
			dumpWriter.Write(intend);
			dumpWriter.Write('.',108);
			dumpWriter.WriteLine(String.Empty);
		}

		/// <summary>
		/// Lays two texts out as columns, one line per 50-character chunk, each line starting with
		/// the indent. Example: a 120-character str1 and a 30-character str2 give three lines. The
		/// first holds str1's first 50 characters, 8 spaces and all of str2. The second holds the
		/// next 50 characters. The third holds the last 20 characters padded with 38 spaces.
		/// </summary>
		private static string JoinStrings(string intend, string str1, string str2)
		{
			StringBuilder sb = new StringBuilder();
			if(str1 == null)
			{
				str1 = string.Empty;
			}
			if(str2 == null)
			{
				str2 = string.Empty;
			}
			// If both texts are empty from the start, an empty string is returned.
			while(str1.Length != 0 || str2.Length != 0)
			{
				sb.Append(intend);
				if(str1.Length > MaxStrSizeToWrap)
				{
					sb.Append(str1.Substring(0,MaxStrSizeToWrap));
					sb.Append(white,whiteCount);
					str1 = str1.Substring(MaxStrSizeToWrap, str1.Length - MaxStrSizeToWrap);
				}
				else
				{
					if(str1.Length > 0)
					{
						sb.Append(str1);
					}
					// Padding is 58 minus the chunk length, so a short left text still pushes the
					// right column to the same offset.
					sb.Append(white, MaxStrSizeToWrap + whiteCount - str1.Length);
					str1 = string.Empty;
				}
				if(str2.Length > MaxStrSizeToWrap)
				{
					sb.Append(str2.Substring(0,MaxStrSizeToWrap)).Append(Environment.NewLine);
					str2 = str2.Substring(MaxStrSizeToWrap, str2.Length - MaxStrSizeToWrap);
				}
				else
				{
					sb.Append(str2).Append( Environment.NewLine );
					str2 = string.Empty;
				}
			}
			return sb.ToString();
		}
	}
}
