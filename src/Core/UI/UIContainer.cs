/*
 * Empty marker component with no behaviour of its own.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI
{
public class UIContainer : MonoBehaviour 
{
}
}
