using UnityEngine;

/// <summary>
/// LuaBehaviour的基类
/// </summary>
public class Base : MonoBehaviour
{
}
