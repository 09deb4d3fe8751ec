/*
 * Reads and writes whole text files, and turns an object's fields into a "name:value%name:value"
 * string and back by reflection over public and non-public instance fields. Collect_Data and Fill
 * share the two separators and the invariant culture, so a collected string can fill an object of
 * the same type.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace PS
{
	public static class Simple_IO
	{
		public static string Load_to_String(string _path)
		{
			return File.ReadAllText(_path);
		}

		public static void Save_to_String(string _text, string _path, bool _overwrite)
		{
			// If the file exists and overwriting is off, the method returns without writing or
			// reporting anything.
			if (!_overwrite && File.Exists(_path)) return;
			File.WriteAllText(_path, _text);
		}
	}

	public static class CollectData
	{
		public const string DataSplitChar = "%";
		public const string FieldSplitChar = ":";

		public static string Collect_Data(object _target, string[] _fieldNames)
		{
			string[] parts = new string[_fieldNames.Length];
			for (int i = 0; i < _fieldNames.Length; i++)
			{
				// Unlike Set_Field, an unknown name is not skipped here; GetValue is called on a
				// null FieldInfo.
				object value = FillData.get_Field(_target, _fieldNames[i]).GetValue(_target);
				parts[i] = _fieldNames[i] + FieldSplitChar + Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return string.Join(DataSplitChar, parts);
		}
	}

	public static class FillData
	{
		public static void Fill(object _target, string _data)
		{
			foreach (string part in _data.Split(CollectData.DataSplitChar[0]))
			{
				// The split stops at the first ":", so "Name:a:b" sets Name to "a:b". A part with
				// no ":" is ignored.
				string[] pair = part.Split(CollectData.FieldSplitChar[0], 2);
				if (pair.Length == 2)
					Set_Field(_target, pair[0], pair[1]);
			}
		}

		public static void Set_Field(object _target, string _name, string _value)
		{
			FieldInfo field = get_Field(_target, _name);
			if (field == null) return;

			if (field.FieldType.IsEnum)
				field.SetValue(_target, Enum.Parse(field.FieldType, _value));
			else
				field.SetValue(_target, Convert.ChangeType(_value, field.FieldType, CultureInfo.InvariantCulture));
		}

		public static FieldInfo get_Field(object _target, string _name)
		{
			return _target.GetType().GetField(_name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}
	}
}
