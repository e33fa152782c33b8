// Unity 엔진의 대역(stand-in)입니다. 진짜 Unity가 아닙니다.
// 스크립트가 부르는 멤버와, 예제가 레벨을 만들고 프레임을 돌리는 데 필요한 것만 있습니다.
// 그리지 않고, 물리·소리·씬 파일도 없습니다: 바뀌는 것을 프레임 번호와 함께 한 줄씩 씁니다.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Only a GameObject may be passed here, unlike Unity, where Destroy also removes a
            // single component.
            var gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            Engine.Say(gameObject.name + " destroyed");
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active && !destroyed; }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Engine.Say(name + (value ? " shown" : " hidden"));
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // 엔진처럼 private 메서드(Start, Update, OnTrigger...2D)를 이름으로 부릅니다.
        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// eulerAngles is a plain field, so values are never wrapped into 0 to 360 the way Unity's
        /// property wraps them.
        /// </summary>
        public Vector3 position, eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 up
        {
            get
            {
                double z = eulerAngles.z * Math.PI / 180;
                // 0 - ...: 회전이 없을 때 -0이 아니라 0으로 적히게 합니다.
                return new Vector3(0 - (float)Math.Sin(z), (float)Math.Cos(z), 0);
            }
        }

        /// <summary>
        /// Adds the translation in world space, unlike Unity's Translate, which by default moves
        /// along the object's own rotation.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x}, {y})";
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => this == white ? "white" : this == gray ? "gray" : $"RGBA({r}, {g}, {b}, {a})";
    }

    public enum KeyCode
    {
        W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1.0f;
        /// <summary>
        /// A fixed 0.02 seconds times timeScale, where Unity measures the real time each frame
        /// took.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Say(message.ToString());
        }
    }

    public static class Application
    {
        /// <summary>
        /// Sets quit and logs it, while Unity ends the application. The current frame still
        /// finishes.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Say("quit");
        }
    }

    public class Rigidbody2D : Component
    {
        // 물리는 없습니다: 힘은 계산하지 않고 알리기만 합니다.
        public void AddForce(Vector2 force)
        {
            Engine.Say(gameObject.name + " force " + force);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set { Engine.SaySprite(gameObject, ref shown, value); }
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            // Only position and size count. Unity also applies the transform's scale and rotation
            // to a box collider.
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    // 엔진의 프레임: 예제(호스트)가 누른 키를 주고 한 프레임씩 돌립니다.
    public static class Engine
    {
        public const float step = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        public static int frame = 1;
        public static bool quit;
        static List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();

        public static void Reset()
        {
            objects.Clear();
            touching.Clear();
            Input.now.Clear();
            Input.before.Clear();
            Time.timeScale = 1.0f;
            frame = 1;
            quit = false;
        }

        public static void Step(IEnumerable<KeyCode> held)
        {
            Input.now = new HashSet<KeyCode>(held);
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
            {
                if (!script.started && script.gameObject.activeSelf)
                {
                    script.started = true;
                    script.Send("Start");
                }
            }
            foreach (var script in scripts)
            {
                if (script.started && script.gameObject.activeSelf)
                {
                    script.Send("Update");
                }
            }
            // Trigger messages come after Update here, while Unity runs physics and its trigger
            // messages before Update.
            Triggers();
            objects.RemoveAll(o => o.destroyed);
            Input.before = Input.now;
            frame++;
        }

        // 겹치기 시작하면 Enter, 계속 겹치면 Stay, 떨어지면(숨거나 파괴돼도) Exit
        static void Triggers()
        {
            var colliders = new List<BoxCollider2D>();
            foreach (var o in objects)
            {
                if (o.activeSelf && o.GetComponent<BoxCollider2D>() is BoxCollider2D collider)
                {
                    colliders.Add(collider);
                }
            }
            var now = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // One trigger in the pair is enough here. Unity also needs a Rigidbody2D on
                    // one of the two objects before it sends trigger messages.
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        Touch(touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", a, b);
                    }
                }
            }
            foreach (var (a, b) in touching)
            {
                if (!now.Contains((a, b)))
                {
                    Touch("OnTriggerExit2D", a, b);
                }
            }
            touching = now;
        }

        static void Touch(string message, Collider2D a, Collider2D b)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (self.gameObject.activeSelf)
                    {
                        script.Send(message, other);
                    }
                }
            }
        }

        internal static void SaySprite(GameObject owner, ref Sprite shown, Sprite value)
        {
            if (shown != value)
            {
                shown = value;
                Say(owner.name + " sprite " + value?.name);
            }
        }

        internal static void Say(string text)
        {
            Console.WriteLine(frame + " " + text);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        Sprite shown;
        Color tint = Color.white;

        public Sprite sprite
        {
            get { return shown; }
            set { Engine.SaySprite(gameObject, ref shown, value); }
        }

        public Color color
        {
            get { return tint; }
            set
            {
                if (tint != value)
                {
                    tint = value;
                    Engine.Say(gameObject.name + " color " + value);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // 씬 파일은 없습니다: 불러 달라는 씬의 이름을 알립니다.
        public static void LoadScene(string sceneName)
        {
            Engine.Say("load scene " + sceneName);
        }
    }
}
