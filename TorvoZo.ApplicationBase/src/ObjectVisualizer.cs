/*
 * Renders an object graph as a set of linked HTML pages, one page per visited object, written to a
 * directory. ToHtml starts at a root object; ClassVisualizer reflects over its instance fields and
 * calls WriteValue on each one. WriteValue prints simple values inline, puts collections in nested
 * tables, and sends any other object back into ClassVisualizer under a new GUID file name.
 * htmlPages maps each visited object to its page so that repeat references and cycles link to the
 * existing file. DelTempFiles later uses that map and _dir to remove the pages.
 */
namespace TorvoZo.ApplicationBase {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Text;


	public class ObjectVisualizer {
		/// <summary>
		/// Keyed by the object's Equals/GetHashCode, so two objects that compare equal share one
		/// page.
		/// </summary>
		private Dictionary<Object, String> htmlPages = new Dictionary<Object, string>();
		/// <summary>
		/// Set on each ToHtml call; DelTempFiles builds every path from the latest value, even for
		/// pages written under an earlier dir.
		/// </summary>
		private String _dir = ".";

		/// <summary>
		/// The root object must not be null; WritePageHeader throws ArgumentNullException, and
		/// Dictionary.Add also rejects a null key. Calling this again with an object already in
		/// htmlPages throws ArgumentException from Add.
		/// </summary>
		public virtual void ToHtml(Object obj, String dir, String filename) {
			_dir = dir;
			ClassVisualizer(obj, dir, filename);
		}

		private void ClassVisualizer(Object obj, String dir, String fileName) {
			// save this file for later reference by other objects
			htmlPages.Add(obj, fileName);

			StringBuilder b = new StringBuilder();
			Type t = obj.GetType();

			WritePageHeader(obj, b);
			WriteTableHeader(obj, b);

			List<FieldInfo> allFields = new List<FieldInfo>();
			// GetFields on one type does not return private fields declared in its base classes,
			// so each level up to, but not including, object is queried in turn.
			for (Type tdummy = t; tdummy != typeof(object); tdummy = tdummy.BaseType) {
				FieldInfo[] fields = tdummy.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				allFields.AddRange(fields);
			}

			foreach (FieldInfo f in allFields) {
				Object o = f.GetValue(obj);
				b.Append("<tr>\n");

				// For example, a field named <Total>k__BackingField is shown as Total.
				String name = f.Name.Replace("<", "").Replace(">", "").Replace("k__BackingField", "");
				WriteName(name, b);
				WriteValue(o, dir, b);
				WriteType(f.FieldType, b);

				b.Append("</tr>\n");
			}

			WriteTableFooter(obj, b);

			FileStream fs = null;
			try {
				// The path is joined with a backslash, and FileMode.Create overwrites any existing
				// file of that name.
				fs = new FileStream(dir + "\\" + fileName, FileMode.Create);

				using (StreamWriter writer = new StreamWriter(fs, Encoding.UTF8)) {
					fs = null; // stream is now owned by writer, do not close twice
					writer.Write(b.ToString());
				}
			} finally {
				// fs is still non-null here only if the StreamWriter constructor failed, so the
				// raw stream must be closed by hand.
				if (fs != null) {
					fs.Dispose();
					fs = null;
				}
			}
		}

		/// <summary>
		/// Writes a nested table into the caller's open value cell, with one row per non-null
		/// element. Null elements are skipped with no row, so the row count can be lower than the
		/// collection size.
		/// </summary>
		private void EnumVisualizer(IEnumerable enumerable, String dir, StringBuilder b) {
			WriteEnumTableHeader(enumerable, b);

			IEnumerator enumerator = enumerable.GetEnumerator();
			while (enumerator.MoveNext()) {
				Object o = enumerator.Current;
				if (o != null) {
					b.Append("<tr>\n");
					WriteValue(o, dir, b);
					WriteType(o.GetType(), b);
					b.Append("</tr>\n");
				}
			}
			WriteEnumTableFooter(enumerable, b);
		}

		/// <summary>
		/// Checks run in a fixed order: Pointer, then the GenericVisualizer hook, then
		/// IsIntegralType, then IEnumerable, then a link to a child page. Because String is tested
		/// as integral before IEnumerable, "abc" prints as text and is not listed as three chars.
		/// </summary>
		public virtual void WriteValue(Object obj, String dir, StringBuilder b) {
			b.Append("<td style=\"font-weight=bold\">");

			if (obj != null) {
				if (obj.GetType() == typeof(System.Reflection.Pointer)) {
					b.Append("@@@Stop: " + typeof(System.Reflection.Pointer).ToString());
				} else if (!GenericVisualizer(obj, b)) {
					if (IsIntegralType(obj.GetType())) {
						if (obj != null) {
							try {
								b.Append(obj.ToString());
							} catch {
								b.Append("-");
							}
						} else {
							b.Append("null");
						}
					} else if (obj is IEnumerable) {
						EnumVisualizer((IEnumerable)obj, dir, b);
					} else {
						try {
							String filename = "";
							// A known object reuses its page; otherwise the child page is written
							// right away and recursively, before this cell is finished.
							if (htmlPages.ContainsKey(obj))
								filename = htmlPages[obj];
							else {
								filename = Guid.NewGuid().ToString() + ".html";
								ClassVisualizer(obj, dir, filename);
							}

							String mores = "more...";
							// If ToString throws, the link text falls back to "more...".
							try {
								mores = obj.ToString();
							} catch {
								// ok
							}

							b.Append("<a href=\"");
							b.Append(filename);
							b.Append("\">");
							b.Append(mores);
							b.Append("</a>");
						} catch (Exception ex) {
							b.Append("@@@Exception:" + ex.Message);
						}
					}
				}
			} else {
				b.Append("null");
			}

			b.Append("</td>\n");
		}

		/// <summary>
		/// Extension point for subclasses: append the value's HTML to b and return true to skip the
		/// default handling. WriteValue still writes the surrounding td tags.
		/// </summary>
		protected virtual bool GenericVisualizer(Object obj, StringBuilder b) {
			return false;
		}

		public virtual void WriteType(Type type, StringBuilder b) {
			if (type == null) {
				throw new ArgumentNullException("type");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("<td style=\"font-size=x-small\">");
			b.Append(type.ToString());
			b.Append("</td>\n");
		}

		public virtual void WriteName(String name, StringBuilder b) {
			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("<td style=\"font-weight=bold;font-style=italic\">");
			b.Append(name);
			b.Append("</td>\n");
		}

		public virtual void WritePageHeader(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("<html>\n");
			b.Append("<head>\n");
			b.Append("<title>\n");
			b.Append(obj.GetType().ToString());
			b.Append("</title>\n");
			b.Append("</head>\n");
			b.Append("<body>\n");
			b.Append(obj.GetType().FullName);
			b.Append("<br><hr>");
		}

		public virtual void WritePageFooter(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("</body>\n</html>\n");
		}

		public virtual void WriteTableHeader(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("<table border=\"1\">\n");
			b.Append("<tr bgcolor=\"#F0F0F0\">\n");
			b.Append("<th>");
			b.Append("name");
			b.Append("</th>\n");
			b.Append("<th>");
			b.Append("value");
			b.Append("</th>\n");
			b.Append("<th>");
			b.Append("type");
			b.Append("</th>\n");
			b.Append("</tr>\n");
		}

		public virtual void WriteTableFooter(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("</table>\n");
		}

		public virtual void WriteIntegralType(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("<tr>");
			b.Append("<td style=\"font-weight=bold\">");
			b.Append(obj.ToString());
			b.Append("</td>\n");
			b.Append("<td style=\"font-size=x-small\">");
			b.Append(obj.GetType().ToString());
			b.Append("</td>\n");
			b.Append("</tr>");
		}

		public virtual void WriteEnumTableHeader(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("<table border=\"1\">\n");
			b.Append("<tr bgcolor=\"#F0F0F0\">\n");
			b.Append("<th>");
			b.Append("value");
			b.Append("</th>\n");
			b.Append("<th>");
			b.Append("type");
			b.Append("</th>\n");
			b.Append("</tr>\n");
		}

		public virtual void WriteEnumTableFooter(Object obj, StringBuilder b) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			if (b == null) {
				throw new ArgumentNullException("b");
			}

			b.Append("</table>\n");
		}

		/// <summary>
		/// Matches are exact type comparisons, so subclasses of the listed classes fail these
		/// checks and get their own page. Enums still match through IsEnum at the end.
		/// </summary>
		public virtual bool IsIntegralType(Type type) {
			if (type == null) {
				throw new ArgumentNullException("type");
			}

			if (type == typeof(String)) { return true; }
			if (type == typeof(System.Int16)) { return true; }
			if (type == typeof(System.Int32)) { return true; }
			if (type == typeof(System.Int64)) { return true; }
			if (type == typeof(System.Double)) { return true; }
			if (type == typeof(System.Decimal)) { return true; }
			if (type == typeof(System.Boolean)) { return true; }
			if (type == typeof(System.Byte)) { return true; }
			if (type == typeof(System.Char)) { return true; }
			if (type == typeof(System.DateTime)) { return true; }
			if (type == typeof(System.Enum)) { return true; }
			if (type == typeof(System.Guid)) { return true; }
			if (type == typeof(System.SByte)) { return true; }
			if (type == typeof(System.TimeSpan)) { return true; }
			if (type == typeof(System.UInt16)) { return true; }
			if (type == typeof(System.UInt32)) { return true; }
			if (type == typeof(System.UInt64)) { return true; }
			if (type == typeof(System.Uri)) { return true; }
			if (type == typeof(System.IntPtr)) { return true; }
			if (type == typeof(System.UIntPtr)) { return true; }
			if (type == typeof(System.Single)) { return true; }
			if (type == typeof(System.Drawing.Font)) { return true; }
			if (type == typeof(System.Drawing.Color)) { return true; }
			if (type == typeof(System.Drawing.PointF)) { return true; }
			if (type == typeof(System.Drawing.SizeF)) { return true; }
			if (type == typeof(System.Drawing.StringAlignment)) { return true; }
			if (type == typeof(System.Drawing.StringFormatFlags)) { return true; }
			if (type == typeof(System.Drawing.StringFormat)) { return true; }
			// These are case-insensitive prefix tests on the full type name, so generic or nested
			// types whose names begin with these strings match as well.
			if (type.ToString().StartsWith("TorvoZo.Common.Financial.Money", StringComparison.OrdinalIgnoreCase)) { return true; }
			if (type.ToString().StartsWith("TorvoZo.Oss.Common.Quantity", StringComparison.OrdinalIgnoreCase)) { return true; }
			if (type.ToString().StartsWith("TorvoZo.Oss.InventoryServices.Proxy.Money", StringComparison.OrdinalIgnoreCase)) { return true; }
			if (type.ToString().StartsWith("TorvoZo.Oss.InventoryServices.Proxy.Quantity", StringComparison.OrdinalIgnoreCase)) { return true; }
			if (type.IsEnum) { return true; }

			return false;
		}

		/// <summary>
		/// Deletes every page recorded in htmlPages and ignores errors such as missing or locked
		/// files. The map itself is not cleared.
		/// </summary>
		public void DelTempFiles() {
			foreach (Object key in htmlPages.Keys) {
				string fullFilename = _dir + "\\" + htmlPages[key];

				try {
					File.Delete(fullFilename);
				} catch {
					// ok
				}
			}
		}
	}
}
