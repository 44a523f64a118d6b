// Stand-in for TextMeshPro's text and dropdown.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}
