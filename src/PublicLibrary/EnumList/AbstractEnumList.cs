/*
 * Uses reflection, once per instance, to build a lookup from each enum value (as an int) to the
 * first attribute of a given type on that enum member.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PublicLibrary.EnumList
{
    /// <summary>
    /// 枚举值 -> 该枚举成员上指定类型的特性
    /// </summary>
    public class AbstractEnumList
    {
        private Dictionary<int, Attribute> m_attributes = new Dictionary<int, Attribute>();

        public AbstractEnumList(Type enumType, Type attributeType)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                foreach (object attr in field.GetCustomAttributes(attributeType, false))
                {
                    // Only the first matching attribute of a member is stored. If members share a
                    // value, the one read last overwrites the earlier ones.
                    m_attributes[Convert.ToInt32(field.GetValue(null))] = (Attribute)attr;
                    break;
                }
            }
        }

        public Attribute GetAttribute(int value)
        {
            Attribute attr;
            // A value whose member has no such attribute returns null.
            m_attributes.TryGetValue(value, out attr);
            return attr;
        }
    }
}
