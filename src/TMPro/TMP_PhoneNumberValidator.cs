/*
 * Formats digits typed into a TextMesh Pro input field as a phone number shaped like (123)
 * 456-7890. Non-digits return char zero. For a digit, the loop visits every index up to the
 * current text length, but only the case equal to that length appends anything.
 */
using System;
using UnityEngine;

namespace TMPro
{

    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {

        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            // Check for valid characters. Example 0123456789
            if (ch < '0' || ch > '9') return (char)0;

            var length = text.Length;
            // pos is set on every pass, so its final value comes from the case where i equals
            // length: a length of 3 leaves it at 6.
            for (var i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0:
                        // Empty text starts the number with an opening parenthesis, so 1 becomes
                        // (1.
                        if (i == length) // First position
                            text = "(" + ch;

                        pos = 2;
                        break;
                    case 1:

                        if (i == length)
                            text = text + ch.ToString();

                        pos = 2;
                        break;
                    case 2:

                        if (i == length)
                            text = text + ch.ToString();

                        pos = 3;
                        break;
                    case 3:

                        // The third digit closes the area code: (12 plus 3 gives "(123) ", six
                        // characters.
                        if (i == length)
                            text = text + ch + ") ";

                        pos = 6;
                        break;
                    case 4:

                        // Cases 4, 5 and 9 handle text whose separators are missing, adding ") ",
                        // " " or "-" before the digit.
                        if (i == length)
                            text = text + ") " + ch;

                        pos = 7;
                        break;
                    case 5:

                        if (i == length)
                            text = text + " " + ch;

                        pos = 7;
                        break;
                    case 6:

                        if (i == length)
                            text = text + ch;

                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                            text = text + ch;

                        pos = 8;
                        break;
                    case 8:
                        // The sixth digit adds the dash: (123) 45 plus 6 gives (123) 456-.
                        if (i == length)
                            text = text + ch + "-";

                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                            text = text + "-" + ch;

                        pos = 11;
                        break;
                    case 10:

                        if (i == length)
                            text = text + ch;

                        pos = 11;
                        break;
                    case 11:

                        if (i == length)
                            text = text + ch;

                        pos = 12;
                        break;
                    case 12:

                        if (i == length)
                            text = text + ch;

                        pos = 13;
                        break;
                    case 13:
                        if (i == length)
                            text = text + ch;

                        pos = 14;
                        break;
                    // At 14 or more characters nothing is appended and pos is not changed.
                    default:

                        break;
                }
            }

            return ch;
        }
    }
}
