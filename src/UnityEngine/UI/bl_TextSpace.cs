/*
 * Adds letter spacing to a UI Text as a mesh effect. On each mesh rebuild, ModifyMesh pulls the
 * vertex stream and ModifyVertices shifts every character's six vertices right by a growing
 * amount. The stream is then written back. Lines are recovered from the text generator's line
 * starts so the shift restarts on each line, and centered or right-aligned text is pulled left so
 * it stays anchored. Setting spacing marks the vertices dirty, which triggers another rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI {
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class bl_TextSpace : BaseMeshEffect {
        /// <summary>
        /// Spacing as a percentage of the font size, limited to 0–100 in the inspector.
        /// </summary>
        [SerializeField] [Range(0, 100)] private float m_spacing = 0f;

        protected bl_TextSpace() { }

        private Text text {
            // Looked up on every access; this returns null when the object has no Text.
            get { return gameObject.GetComponent<Text>(); }
        }
        private string[] GetLines() {
            IList<UILineInfo> lines = text.cachedTextGenerator.lines;
            string[] results = new string[lines.Count];

            for (int i = 0; i < lines.Count; i++) {
                if (i + 1 < lines.Count) {
                    // A line runs from its start to one before the next line's start, dropping the
                    // character that ended it. For "ab\ncd", the starts are 0 and 3, so the length
                    // is 3 - 1 - 0 = 2, giving "ab"; the last line takes the rest, "cd".
                    int length = lines[i + 1].startCharIdx - 1 - lines[i].startCharIdx;
                    results[i] = text.text.Substring(lines[i].startCharIdx, length);
                }
                else {
                    results[i] = text.text.Substring(lines[i].startCharIdx);
                }
            }
            return results;
        }
        public float spacing {
            get { return m_spacing; }
            set {
                // An unchanged value returns early so no needless rebuild is requested.
                if (m_spacing == value) return;
                m_spacing = value;
                if (this.graphic != null)
                    this.graphic.SetVerticesDirty();
            }
        }


        public void ModifyVertices(List<UIVertex> verts) {
            if (!IsActive())
                return;
            Text txt = GetComponent<Text>();

            if (txt == null) {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }

            string[] lines = GetLines();

            Vector3 offset;
            // Spacing 10 with font size 40 gives 4 units between consecutive characters.
            float scale = (spacing * txt.fontSize) / 100.0f;
            float offsetScale = 0.0f;
            int ch = 0;
            // All nine anchors are covered: left keeps 0, center pulls back half the added width
            // and right pulls back all of it.
            switch (txt.alignment) {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    offsetScale = 0;
                    break;

                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    offsetScale = 0.5f;
                    break;

                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    offsetScale = 1.0f;
                    break;
            }

            for (int line = 0; line < lines.Length; line++) {
                string s = lines[line];

                // With 5 characters and scale 4, centered text gets offsetX 8, so characters move
                // by -8, -4, 0, 4 and 8. Right-aligned text gets 16, so the last character stays
                // put.
                float offsetX = (s.Length - 1) * (scale * offsetScale);
                for (int i = 0; i < s.Length; i++) {
                    // Each character is taken to own six consecutive vertices, two triangles, and
                    // ch counts characters across the whole text.
                    int idx0 = ch * 6 + 0;
                    int idx1 = ch * 6 + 1;
                    int idx2 = ch * 6 + 2;
                    int idx3 = ch * 6 + 3;
                    int idx4 = ch * 6 + 4;
                    int idx5 = ch * 6 + 5;

                    // Stops silently once the stream holds fewer quads than the text has
                    // characters.
                    if (idx3 > verts.Count - 1) {
                        return;
                    }

                    UIVertex vert0 = verts[idx0];
                    UIVertex vert1 = verts[idx1];
                    UIVertex vert2 = verts[idx2];
                    UIVertex vert3 = verts[idx3];
                    UIVertex vert4 = verts[idx4];
                    UIVertex vert5 = verts[idx5];

                    offset = Vector3.right * ((scale * i) - offsetX);

                    vert0.position += offset;
                    vert1.position += offset;
                    vert2.position += offset;
                    vert3.position += offset;
                    vert4.position += offset;
                    vert5.position += offset;

                    verts[idx0] = vert0;
                    verts[idx1] = vert1;
                    verts[idx2] = vert2;
                    verts[idx3] = vert3;
                    verts[idx4] = vert4;
                    verts[idx5] = vert5;

                    ch++;
                }

                // Skips the character dropped between lines, keeping ch in step with positions in
                // the full text.
                ch++;
            }
        }
        /// <summary>
        /// Skips inactive effects, leaving the mesh unchanged; otherwise the buffer is cleared
        /// before the shifted triangles are added back, so no geometry is duplicated.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh) {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
