// Stand-in for Unity's Animator: integer parameters and the current state's loops. The host gives
// what the animator controller would hold; every state's loop lasts one second.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Component
	{
		private readonly Dictionary<string, int> _integers = new Dictionary<string, int>();
		private string _parameter;
		private string[] _states;
		private string _state;
		private float _time;

		// The integer parameter that picks the state, and the state for each of its values;
		// it starts in the state for 0.
		public void SetController(string parameter, params string[] states)
		{
			_parameter = parameter;
			_states = states;
			_state = states[0];
			_time = 0;
		}

		public int GetInteger(string name)
		{
			int value;
			_integers.TryGetValue(name, out value);
			return value;
		}

		public void SetInteger(string name, int value)
		{
			_integers[name] = value;
		}

		// Enters the state at once, from its start.
		public void CrossFade(string stateName, float normalizedTransitionDuration)
		{
			_state = stateName;
			_time = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(_state, _time);
		}

		// When a loop ends and the parameter names another state, that state starts from its beginning.
		internal void Advance(float deltaTime)
		{
			float time = _time + deltaTime;
			int value = GetInteger(_parameter);
			if ((int)time > (int)_time && value >= 0 && value < _states.Length && _states[value] != _state)
			{
				_state = _states[value];
				time = 0;
			}
			_time = time;
		}
	}

	public struct AnimatorStateInfo
	{
		private readonly string _name;

		// Loops played in the state, growing past 1 while it loops.
		public readonly float normalizedTime;

		internal AnimatorStateInfo(string name, float normalizedTime)
		{
			_name = name;
			this.normalizedTime = normalizedTime;
		}

		public bool IsName(string name)
		{
			return name == _name;
		}
	}
}
