/*
 * Holds the pop-up kinds that MobileNativeRequest passes on by name.
 */
using UnityEngine;

public class PopUpButtonSript : MonoBehaviour
{
    public enum BtnCondition { MoreGamesShow, AdblockActivate, AdblockAlreadyActivate, RatingButton, UnlockAlready, CharacterUnlock }
}
