// Stand-in for Unity's engine (not Unity's code): the uGUI parts the game's scripts use
// (UnityEngine.UI), and the UnityEngine.SceneManagement namespace that LevelCmptd.cs names.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() { foreach (Action l in listeners.ToArray()) l(); }
        }
    }

    /// <summary>Holds its value between minValue and maxValue.</summary>
    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0, maxValue = 1;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Named by LevelCmptd.cs's using directive only; scenes load through Application.LoadLevel.</summary>
    public static class SceneManager { }
}
