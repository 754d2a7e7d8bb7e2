/*
 * Builds the path graph under this object. ConnectNodes walks each child KeyNode, records the
 * start node, and for each NextA link with a positive count and each NextB link spawns evenly
 * spaced copies of mNode between the two key nodes. The generated nodes are parented to the source
 * key node, turned to face the target and chained through NextA. mTotalNodeCount counts key nodes
 * plus generated nodes. Start runs this only when doConnectNodes is set and no object named
 * "generate" exists.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
	public GameObject mStartNode;
	public GameObject mNode;
	
	public int mNodesBetweenNodes;
	public int mNodesBetweenShortcutNodes;
	
	public bool doConnectNodes;
	
	private int mTotalNodeCount;

	public GameObject StartNode 
	{ 
		get { return mStartNode; }
		set { mStartNode = value; }
	}
	
	public int NodeCount
	{
		get { return mTotalNodeCount; }
	}
	
	void Start()
	{
		//Generate maps isn't requested.
		if(GameObject.Find("generate") == null && doConnectNodes){
			ConnectNodes ();	
		}
	}
	
	void Update()
	{
	
	}

	public void ConnectNodes ()
	{
		// Every direct child is expected to carry a KeyNode component.
		foreach (Transform t in transform) {		
			
			KeyNode keyNode = t.GetComponent<KeyNode>();
			if(keyNode.isStart == true)
			{
				StartNode = keyNode.gameObject;
			}
			
			if( keyNode.NextA != null && keyNode.NextANodeCount > 0)
			{
				KeyNode keyNodeNextA = keyNode.NextA.GetComponent<KeyNode>();				
				_GenerateNodesBetweenNodes(keyNode , keyNodeNextA, keyNode.NextANodeCount, "nodeTo" + keyNode.NextA.name);
			}
			
			// NextB has no count check: with a count of 0 nothing is spawned and NextB ends up
			// pointing straight at the target.
			if(keyNode.NextB != null)
			{
				KeyNode keyNodeNextB = keyNode.NextB.GetComponent<KeyNode>();
				_GenerateNodesBetweenNodes(keyNode , keyNodeNextB, keyNode.NextBNodeCount, "nodeTo" + keyNode.NextB.name, true);
			}
			mTotalNodeCount++;
		}
	}
	
	private void _GenerateNodesBetweenNodes(KeyNode keyNodeFrom, KeyNode keyNodeTo
		, int nodeCountBeweenNodes, string nodeNameSurfix, bool isNextB = false)
	{
		Vector3 distVector = keyNodeTo.transform.position - keyNodeFrom.transform.position;
		// Each step is the distance divided by count+1. For example, going from (0,0) to (6,3)
		// with 2 nodes gives a step of (2,1) and nodes at (2,1) and (4,2). The z of the step is
		// fixed at 1, so each node sits one unit further in z than the previous one.
		Vector3 betweenVector =
			new Vector3 (distVector.x/(nodeCountBeweenNodes+1), distVector.y/(nodeCountBeweenNodes+1), 1);
		
		// The array holds the source, the generated nodes in order, and then the target, so the
		// two loops below can link neighbours.
		GameObject [] nodes = new GameObject[nodeCountBeweenNodes+2];
		nodes[0] = keyNodeFrom.gameObject;
		nodes[nodeCountBeweenNodes+1] = keyNodeTo.gameObject;
		
		for (int i = 0; i < nodeCountBeweenNodes; i++)
		{
			GameObject node = (GameObject)Object.Instantiate(mNode);
			
			node.name = nodeNameSurfix + "["+i+"]";
			node.transform.parent = keyNodeFrom.transform;
			node.transform.position = keyNodeFrom.transform.position + betweenVector*(i+1);
			
			distVector.Normalize();
			node.transform.up = distVector;
			
			mTotalNodeCount++;		
			
			nodes[i+1] = node;
		}
		
		// Only the first hop decides the branch. It goes on NextA or NextB depending on which link
		// is being filled.
		if(isNextB == false)
		{
			nodes[0].GetComponent<Node>().NextA = nodes[1];
		}
		else{
			nodes[0].GetComponent<Node>().NextB = nodes[1];
		}
		
		
		// Each later node points NextA at the one after it. The target in the last slot is left
		// unchanged.
		for(int i = 1; i <nodeCountBeweenNodes+2; i++)
		{
			Node node = nodes[i].GetComponent<Node>();
			if(i+1 < nodeCountBeweenNodes+2)
				node.NextA = nodes[i+1];				
		}
	}
}
