// Stand-in for Behavior Designer (BehaviorDesigner.Runtime), an AI asset, not its code: a tree holds the
// variables the scripts give it, to be read back; the trees themselves are not run.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public class BehaviorTree : UnityEngine.Behaviour
	{
		public int Group;
		[NonSerialized] readonly Dictionary<string, SharedVariable> variables = new Dictionary<string, SharedVariable>();

		public void SetVariable(string name, SharedVariable item) => variables[name] = item;
		public SharedVariable GetVariable(string name) => variables.TryGetValue(name, out SharedVariable item) ? item : null;

		public void SetVariableValue(string name, object value)
		{
			if (!variables.ContainsKey(name))
				variables[name] = new SharedVariable();
			variables[name].SetValue(value);
		}
	}

	/// <summary>A value a tree reads by name.</summary>
	public class SharedVariable
	{
		object value;
		public virtual object GetValue() => value;
		public virtual void SetValue(object value) => this.value = value;
	}

	[Serializable]
	public class SharedGameObjectList : SharedVariable
	{
		public List<GameObject> Value = new List<GameObject>();
		public override object GetValue() => Value;
		public override void SetValue(object value) => Value = (List<GameObject>)value;
	}
}
