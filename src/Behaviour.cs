using UnityEngine;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;

/// <summary>
/// Collects the behavior trees of a leader, a secondary leader and a group of agents so they can be
/// addressed separately.
/// </summary>
public class Behaviour : MonoBehaviour {
    public GameObject leader;
    public GameObject secondaryLeader;
    BehaviorTree secondaryLeaderBehaviorTree;
    public GameObject agentGroup;
    private Dictionary <int ,BehaviorTree> agentBehaviorTreeGroup = new Dictionary <int,BehaviorTree>();
    
    private List<BehaviorTree> agents = new List<BehaviorTree>();

	// Use this for initialization
	public void Start () {
        BehaviorTree[] treeArray = leader.GetComponents<BehaviorTree>();

        //Check all behaivour availible from agent and its group accordingly
        //Add them in the dictionary collection 
        //The purpose to check multiple Behaviors trees on the same game object
        for (int i = 0; i < treeArray.Length; i++){
         // Keyed by tree group, so two trees on the leader with the same group number make Add
         // throw.
         agentBehaviorTreeGroup.Add(treeArray[i].Group, treeArray[i]);
        }
        
        //Get the secondary leader behaviour from a group other than 0
        treeArray = secondaryLeader.GetComponents<BehaviorTree>();
        // If several trees have a nonzero group, the last one found wins; with none, the field
        // stays null.
        for (int i = 0; i < treeArray.Length; i++){
            if (treeArray[i].Group != 0){
                secondaryLeaderBehaviorTree = treeArray[i];
            }
        }

        //Set the agents in the group
        treeArray = agentGroup.GetComponentsInChildren<BehaviorTree>();
        for (int i = 0; i < treeArray.Length; i++){
            // Excludes every tree on the leader object and the chosen secondary tree; other trees
            // on the secondary leader are still added.
            if (treeArray[i].gameObject != leader && !treeArray[i].Equals(secondaryLeaderBehaviorTree) )
            {
                agents.Add(treeArray[i]);
            }
        }
	}
}
