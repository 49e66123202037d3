// A plain stand-in for TextMeshPro (TMPro), written from how the scripts in src/ call it; it is not its code.
// A label prints its new text and colour. Layout, for finding a link under a point: one line of fixed-width
// characters, CharWidth points each and LineHeight high, from the label's origin (transform.position) to the
// right and up; rich-text tags take no room.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public const float CharWidth = 10, LineHeight = 20;
        string content = "";
        Color32 tint = new Color32(255, 255, 255, 255);

        public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();

        /// <summary>Records each &lt;link="ID"&gt;…&lt;/link&gt; span in textInfo.linkInfo.</summary>
        public string text
        {
            get => content;
            set
            {
                content = value;
                textInfo.linkInfo = Regex.Matches(value, "<link=\"([^\"]*)\">(.*?)</link>").Select(m => new TMP_LinkInfo
                {
                    id = m.Groups[1].Value,
                    linkTextfirstCharacterIndex = Shown(value.Substring(0, m.Index)),
                    linkTextLength = Shown(m.Groups[2].Value)
                }).ToArray();
                Engine.Print($"{name} says \"{value}\"");
            }
        }

        public Color32 color
        {
            get => tint;
            set
            {
                if ((value.r, value.g, value.b, value.a) == (tint.r, tint.g, tint.b, tint.a))
                    return;
                tint = value;
                Engine.Print(name + " colour " + (value.r, value.g, value.b) switch
                {
                    (255, 255, 255) => "white",
                    (255, 255, 0) => "yellow",
                    _ => $"#{value.r:X2}{value.g:X2}{value.b:X2}"
                });
            }
        }

        static int Shown(string rich) => Regex.Replace(rich, "<[^>]*>", "").Length;
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
    }

    public struct TMP_LinkInfo
    {
        internal string id;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        public string GetLinkID() => id;
    }

    public static class TMP_TextUtilities
    {
        /// <summary>The index in text.textInfo.linkInfo of the link under position, or -1.</summary>
        public static int FindIntersectingLink(TextMeshProUGUI text, Vector3 position, Camera camera)
        {
            Vector3 origin = text.transform.position;
            if (position.y < origin.y || position.y >= origin.y + TextMeshProUGUI.LineHeight)
                return -1;
            int at = (int)Math.Floor((position.x - origin.x) / TextMeshProUGUI.CharWidth);
            return Array.FindIndex(text.textInfo.linkInfo, l => at >= l.linkTextfirstCharacterIndex && at < l.linkTextfirstCharacterIndex + l.linkTextLength);
        }
    }
}
