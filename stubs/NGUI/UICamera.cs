// Stand-in for NGUI's UICamera: the component that sends touches to the interface of its camera;
// input reaches the scripts as messages here, so it only keeps its enabled state.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
