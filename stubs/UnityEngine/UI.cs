// Stand-in for the Unity engine's UI. There is no renderer: whoever draws hands ModifyMesh a
// VertexHelper with six vertices a character, as the engine's text mesh has.
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Graphic : Behaviour {
        /// <summary>Nothing to redraw here: the next ModifyMesh call takes the change.</summary>
        public void SetVerticesDirty() { }
    }

    public class Text : Graphic {
        public string text = string.Empty;
        public int fontSize = 14;
        public TextAnchor alignment;

        /// <summary>Lines start at 0 and after each '\n'.</summary>
        public TextGenerator cachedTextGenerator {
            get {
                TextGenerator generator = new TextGenerator();
                generator.lines.Add(new UILineInfo());
                for (int i = 0; i < text.Length; i++)
                    if (text[i] == '\n') generator.lines.Add(new UILineInfo { startCharIdx = i + 1 });
                return generator;
            }
        }
    }

    public class TextGenerator {
        public readonly IList<UILineInfo> lines = new List<UILineInfo>();
    }

    public struct UILineInfo {
        public int startCharIdx;
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Button : Behaviour { }

    public struct UIVertex {
        public Vector3 position;
    }

    public class VertexHelper {
        readonly List<UIVertex> stream = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> verts) {
            verts.Clear();
            verts.AddRange(stream);
        }

        public void Clear() => stream.Clear();
        public void AddUIVertexTriangleStream(List<UIVertex> verts) => stream.AddRange(verts);
    }

    public abstract class BaseMeshEffect : MonoBehaviour {
        protected Graphic graphic => GetComponent<Graphic>();
        public bool IsActive() => enabled && gameObject.activeSelf;
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
