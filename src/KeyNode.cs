/*
 * Marks a Node as a key node, which MapManager.ConnectNodes reads on each child.
 */
using UnityEngine;

public class KeyNode : Node {

}
