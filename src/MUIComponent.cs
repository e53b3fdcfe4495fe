using UnityEngine;

/// <summary>
/// The base of the UI parts: buttons and labels.
/// </summary>
public class MUIComponent : MonoBehaviour
{
}
