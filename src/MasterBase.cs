/*
 * Copies one master-data row into this object by reflection: each public property named like a key
 * gets that string value, and keys with no matching property are skipped.
 */
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// マスターデータの1行の基底
/// </summary>
public class MasterBase
{
    /// <summary>
    /// 1行分のデータ（列名と値）から、列名と同じ名前のプロパティに値を入れる
    /// </summary>
    public void Load(Dictionary<string, string> _row)
    {
        foreach (PropertyInfo _property in GetType().GetProperties())
        {
            if (_row.TryGetValue(_property.Name, out string _value))
            {
                _property.SetValue(this, _value);
            }
        }
    }
}
