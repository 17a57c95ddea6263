// Stand-in for PlayMaker: the state action base class and the Fsm variables that the game's
// actions declare. The player (`fsm ACTION ARGS`) sets the variables and calls OnEnter as a
// scene's state would.
using System;

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        public bool Finished { get; private set; }

        public virtual void OnEnter()
        {
        }

        public void Finish()
        {
            Finished = true;
        }
    }

    public class FsmInt
    {
        public int Value;

        public static implicit operator FsmInt(int value)
        {
            return new FsmInt { Value = value };
        }
    }

    public class FsmObject
    {
        public UnityEngine.Object Value;

        public static implicit operator FsmObject(UnityEngine.Object value)
        {
            return new FsmObject { Value = value };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ObjectTypeAttribute : Attribute
    {
        public ObjectTypeAttribute(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; }
    }
}
