/*
 * An empty component; the main menu scene builds one as the menu's gamePlayColor.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour
{
}
