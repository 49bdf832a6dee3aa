// Stand-in for Unity's events, UI, scene management and ads namespaces. Only what the scripts call
// is here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public class UnityEvent {
        private readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) {
            calls.Add(call);
        }

        public void Invoke() {
            foreach (var call in calls.ToArray()) {
                call();
            }
        }
    }

    public class UnityEvent<T0> {
        private readonly List<Action<T0>> calls = new List<Action<T0>>();

        public void AddListener(Action<T0> call) {
            calls.Add(call);
        }

        public void Invoke(T0 arg) {
            foreach (var call in calls.ToArray()) {
                call(arg);
            }
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    /// <summary>
    /// onClick.Invoke() is a click.
    /// </summary>
    public class Button : Behaviour {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Behaviour {
        private float fill = 1;

        public Color color = new Color(1, 1, 1);
        public Sprite sprite;

        public float fillAmount {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Slider : Behaviour {
        private float max = 1, current;

        public float minValue;

        public float maxValue {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }

    public class InputField : Behaviour {
        private string current = "";

        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        public string text {
            get { return current; }
            set {
                if (current != value) {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Dropdown : Behaviour {
        public class OptionData {
            public string text;

            public OptionData(string text) {
                this.text = text;
            }
        }

        private int current;

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public void AddOptions(List<OptionData> newOptions) {
            options.AddRange(newOptions);
        }

        public int value {
            get { return current; }
            set {
                if (current != value) {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; internal set; }
    }

    public static class SceneManager {
        private static Scene active;

        /// <summary>
        /// Raised with the scene's name once the old scene is gone; the host builds the new
        /// scene's objects.
        /// </summary>
        public static event Action<string> loading;

        public static Scene GetActiveScene() {
            return active;
        }

        /// <summary>
        /// Destroys the current scene's objects, except those given to DontDestroyOnLoad.
        /// </summary>
        public static void LoadScene(string sceneName) {
            // The old scene is destroyed and the new one announced within this call, unlike Unity,
            // where LoadScene completes on the next frame.
            foreach (var g in GameObject.all.Where(g => g.transform.parent is null && !g.kept).ToArray()) {
                Object.Destroy(g);
            }
            active = new Scene { name = sceneName };
            loading?.Invoke(sceneName);
        }

        /// <summary>
        /// Loads at once and returns nothing, unlike Unity, which returns an AsyncOperation and
        /// finishes the load over later frames.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) {
            LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.Advertisements {
}
