// Stand-in for Unity's uGUI (UnityEngine.UI) and TextMesh Pro (TMPro) components, as plain data:
// nothing is drawn; the example's `show` command prints what they hold.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        public bool interactable = true;
        float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }
}

namespace TMPro
{
    public class TextMeshPro : Behaviour
    {
        public string text = "";
        public float fontSize = 36f;
        public Color color = Color.white;
        public int sortingOrder;
    }

    // The validator edits the field's text itself and returns 0 to refuse the character.
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
        public int caretPosition;
        public TMP_InputValidator inputValidator;

        // One typed character: a custom validator is handed the text and caret by reference and
        // the field keeps what it leaves; without one the character is inserted at the caret.
        public void Append(char ch)
        {
            if (inputValidator == null)
            {
                text = text.Insert(caretPosition, ch.ToString());
                caretPosition++;
                return;
            }
            string edited = text;
            int pos = caretPosition;
            inputValidator.Validate(ref edited, ref pos, ch);
            text = edited;
            caretPosition = pos;
        }
    }
}
