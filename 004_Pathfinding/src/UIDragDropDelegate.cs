/*
 * Drag-and-drop callback that takes the source and target GameObjects.
 */
using UnityEngine;
[AddComponentMenu("NGUI/Interaction/Drag and Drop Item")]
public delegate void UIDragDropDelegate(GameObject source, GameObject target);
