// Stands in for PigeonCoopToolkit's trail renderers: found on effect children to set their layer; nothing is drawn.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class TrailRenderer_Base : MonoBehaviour { }
}
