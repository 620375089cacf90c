// Replacement of the Behave runtime: the base of the generated trees, which hold their own nodes and dispatch.
using System;
using System.Reflection;

namespace Behave.Runtime
{
    public abstract class Tree
    {
        private IAgent agent;

        public abstract Type LibraryActions { get; }
        public abstract bool TickActive { get; }
        public abstract int ActiveContext { get; set; }
        public abstract float Frequency { get; }
        public abstract int ActiveID { get; }
        public abstract string ActiveStringParameter { get; }
        public abstract float ActiveFloatParameter { get; }
        public abstract IAgent ActiveAgent { get; }
        public abstract object ActiveData { get; }
        public abstract int LastTicked { get; }
        public abstract int LastTickedAction { get; set; }
        public abstract int LastTickedDecorator { get; set; }
        public abstract float LastTickTime { get; }
        public abstract string Name { get; }
        public abstract int ActiveComponent { get; }
        public abstract bool TickInit { get; }
        public abstract Tree ActiveReferenceTree { get; }
        public abstract int DataSize { get; }
        public abstract bool DebugAvailable { get; }
        public abstract byte[] AssetData { get; }
        public abstract bool Plugged { get; set; }

        public abstract BehaveResult Tick(IAgent agent, Tree sender, object data);
        public abstract void Reset(IAgent agent, Tree sender, object data);
        public abstract BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter);
        public abstract void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter);
        public abstract bool SetInitForward(int id, TickForward init);
        public abstract bool SetTickForward(int id, TickForward tick);
        public abstract bool SetResetForward(int id, ResetForward reset);
        public abstract void ReflectForwards(object target);
        public abstract void ResetForwards(object target);

        /// <summary>Binds the agent that Tick() and Reset() run the tree for.</summary>
        protected void Init(IAgent agent)
        {
            this.agent = agent;
        }

        /// <summary>One pass of the tree for its bound agent, the tree itself being the sender.</summary>
        public BehaveResult Tick()
        {
            return Tick(agent, this, null);
        }

        public void Reset()
        {
            Reset(agent, this, null);
        }

        /// <summary>Success and Failure swap; Running stays.</summary>
        protected static BehaveResult Invert(BehaveResult result)
        {
            switch (result)
            {
                case BehaveResult.Success: return BehaveResult.Failure;
                case BehaveResult.Failure: return BehaveResult.Success;
                default: return result;
            }
        }

        /// <summary>
        /// Binds the target's methods "Init" + name, "Tick" + name and "Reset" + name, where it has
        /// them with the forward's signature, as the init, tick and reset forwards of action id.
        /// </summary>
        protected void ReflectForwards(object target, int id, string name)
        {
            TickForward init = Find<TickForward>(target, "Init" + name);
            if (init != null)
            {
                SetInitForward(id, init);
            }
            TickForward tick = Find<TickForward>(target, "Tick" + name);
            if (tick != null)
            {
                SetTickForward(id, tick);
            }
            ResetForward reset = Find<ResetForward>(target, "Reset" + name);
            if (reset != null)
            {
                SetResetForward(id, reset);
            }
        }

        private static T Find<T>(object target, string method) where T : Delegate
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Tree) }, null);
            return info == null ? null : Delegate.CreateDelegate(typeof(T), target, info, false) as T;
        }
    }
}
