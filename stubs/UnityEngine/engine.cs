// Stand-in for the Unity engine's own part: not Unity. Given the build's scene list, loading a
// scene makes that scene's script, fills each public UI and audio field with a blank object named
// after the field, and calls Start; each frame calls Update, then resumes the coroutines whose wait
// is over; a LoadScene takes effect at the end of the frame. The player's touches come in through
// click and type, as Unity's event system would hand them on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace UnityEngine
{
    public class engine
    {
        public static engine current;
        public Type[] scenes;
        public int index = -1;
        public MonoBehaviour scene;
        public Dictionary<string, Object> objects = new Dictionary<string, Object>();
        public Dictionary<string, string> prefs = new Dictionary<string, string>();
        public bool online = true;
        public string copybuffer = "";
        public int next = -1;
        bool loaded;
        List<routine> routines = new List<routine>();
        Stopwatch clock = Stopwatch.StartNew();

        class routine
        {
            public IEnumerator steps;
            public double until;
        }

        public engine(params Type[] scenes)
        {
            this.scenes = scenes;
            current = this;
        }

        public void load(int i)
        {
            next = -1;
            index = i;
            routines.Clear();
            objects.Clear();
            scene = (MonoBehaviour)Activator.CreateInstance(scenes[i]);
            foreach (FieldInfo field in scenes[i].GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType == typeof(AudioClip[]))
                {
                    // long enough for the indices the scripts read
                    field.SetValue(scene, new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip() });
                }
                else if (typeof(Object).IsAssignableFrom(field.FieldType))
                {
                    Object blank = (Object)Activator.CreateInstance(field.FieldType);
                    blank.name = field.Name;
                    objects[field.Name] = blank;
                    field.SetValue(scene, blank);
                }
            }
            call("Start");
        }

        void call(string method)
        {
            scenes[index].GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(scene, null);
        }

        public void start(IEnumerator steps)
        {
            routine r = new routine { steps = steps };
            routines.Add(r);
            step(r);
        }

        void step(routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.until = r.steps.Current is WaitForSeconds w ? now() + w.seconds : 0;
        }

        double now()
        {
            return clock.Elapsed.TotalSeconds;
        }

        bool waiting(routine r)
        {
            return r.steps.Current is WWW w ? !w.isDone : now() < r.until;
        }

        public void frame()
        {
            call("Update");
            foreach (routine r in routines.ToArray())
            {
                if (!waiting(r))
                {
                    step(r);
                }
            }
            loaded = next >= 0;
            if (loaded)
            {
                load(next);
            }
        }

        // frames until a newly loaded scene has had its first frame and no coroutine waits on the network
        public void settle()
        {
            frame();
            while (loaded || routines.Exists(r => r.steps.Current is WWW && waiting(r)))
            {
                Thread.Sleep(10);
                frame();
            }
        }

        // frames in real time
        public void wait(double seconds)
        {
            double end = now() + seconds;
            while (now() < end)
            {
                Thread.Sleep(16);
                frame();
            }
            settle();
        }

        Component shown(string name)
        {
            if (objects.TryGetValue(name, out Object o) && o is Component c && c.gameObject.activeSelf)
            {
                return c;
            }
            Console.WriteLine("not shown: " + name);
            return null;
        }

        public void click(string name)
        {
            (shown(name) as Button)?.onClick.Invoke();
        }

        public void type(string name, string text)
        {
            Component c = shown(name);
            if (c is InputField input)
            {
                input.text = text;
            }
            else if (c is Text label)
            {
                label.text = text;
            }
        }
    }
}
