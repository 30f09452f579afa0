/*
 * Unity component whose public fields hold an achievement id, an integer condition and a group
 * type; the Inspector can set them.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour
{
    public string achievementId;
    public int condition;
    public string groupType;
}
