// Stand-in for PlayMaker (HutongGames.PlayMaker): the action base, the FSM variables and the
// editor attributes the actions use, and PlayMakerFSM, the host's part: one state whose actions
// it enters on its first frame and again after ReenterState (each gets its Fsm, then OnEnter)
// and whose unfinished actions it updates every frame.
using System;
using System.Reflection;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory
	{
		Audio,
		Character,
		GUI
	}

	public enum UIHint
	{
		Variable
	}

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}

	public class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type)
		{
		}
	}

	public class HasFloatSliderAttribute : Attribute
	{
		public HasFloatSliderAttribute(float minValue, float maxValue)
		{
		}
	}

	public class FsmFloat
	{
		public float Value;

		public static implicit operator FsmFloat(float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmBool
	{
		public bool Value;
	}

	public class FsmGameObject
	{
		public GameObject Value;
	}

	public class FsmVector3
	{
		public Vector3 Value;
	}

	public enum OwnerDefaultOption
	{
		UseOwner,
		SpecifyGameObject
	}

	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption;
		public FsmGameObject GameObject = new FsmGameObject();
	}

	public class Fsm
	{
		public PlayMakerFSM Owner { get; internal set; }

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? Owner.gameObject : ownerDefault.GameObject.Value;
		}
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm;

		public bool Finished { get; internal set; }

		public void Finish()
		{
			Finished = true;
		}

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	public readonly Fsm Fsm = new Fsm();
	public FsmStateAction[] actions = new FsmStateAction[0];
	bool entered;

	void Awake()
	{
		Fsm.Owner = this;
	}

	// Leaving the one state and coming back to it: its actions are entered again on the next frame.
	public void ReenterState()
	{
		entered = false;
	}

	void Update()
	{
		if(!entered)
		{
			entered = true;
			foreach(FsmStateAction action in actions)
			{
				// PlayMaker's editor never leaves an FSM variable field empty.
				foreach(FieldInfo f in action.GetType().GetFields())
				{
					if(f.GetValue(action) == null && f.FieldType.Namespace == "HutongGames.PlayMaker")
					{
						f.SetValue(action, Activator.CreateInstance(f.FieldType));
					}
				}
				action.Fsm = Fsm;
				action.Finished = false;
				action.OnEnter();
			}
		}
		foreach(FsmStateAction action in actions)
		{
			if(!action.Finished)
			{
				action.OnUpdate();
			}
		}
	}
}
