/*
 * Extends UITweener to animate one numeric member of another component, named by a string. On each
 * update it computes From + (To - From) * factor and writes the result by reflection, trying a
 * public property first and then a public field. BeginTween is the entry point for untyped args,
 * such as those passed from script.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 在duration内把Target组件的一个float成员从From补间到To
/// </summary>
public class TweenProperty : UITweener
{
    public string Property;
    public float From;
    public float To;
    public MonoBehaviour Target;

    public float Duration
    {
        get { return duration; }
        set { duration = value; }
    }

    public float value
    {
        set
        {
            Type type = Target.GetType();
            PropertyInfo property = type.GetProperty(Property);
            if (property != null)
            {
                // ChangeType lets int or double members take the float. For example, factor 0.5
                // from 0 to 10 writes 5, and an int member also gets 5.
                property.SetValue(Target, Convert.ChangeType(value, property.PropertyType));
                return;
            }
            FieldInfo member = type.GetField(Property);
            // If neither a property nor a field has that name, member is null and this line
            // throws.
            member.SetValue(Target, Convert.ChangeType(value, member.FieldType));
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = From + (To - From) * factor;
    }

    /// <summary>
    /// args: property, from, to, duration
    /// </summary>
    public static TweenProperty BeginTween(GameObject go, string componentName, object[] args)
    {
        float duration = Convert.ToSingle(args[3]);
        TweenProperty tween = Begin<TweenProperty>(go, duration);
        tween.Target = go.GetComponent(componentName) as MonoBehaviour;
        tween.Property = (string)args[0];
        tween.From = Convert.ToSingle(args[1]);
        tween.To = Convert.ToSingle(args[2]);
        return tween;
    }
}
