// Stand-in for the Unity engine, which these machines lack: UI elements keep their state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public sealed class Image : Behaviour
    {
        public Sprite sprite;
    }

    public sealed class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A click reaches onClick only while the button is interactable and active.</summary>
        public bool Click()
        {
            if (!interactable || !gameObject.activeInHierarchy) return false;
            onClick.Invoke();
            return true;
        }

        public sealed class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) => calls.Add(call);

            public void Invoke()
            {
                foreach (var call in calls)
                {
                    try
                    {
                        call();
                    }
                    catch (Exception e)
                    {
                        EngineHost.Report(e);
                    }
                }
            }
        }
    }
}
