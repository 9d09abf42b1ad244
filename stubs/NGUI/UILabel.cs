// Stands in for NGUI's UILabel; it is not NGUI: it only holds the text it is given, nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
