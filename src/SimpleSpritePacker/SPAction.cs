/*
 * Records one pending sprite change: whether it is an add or a remove, the source object, and its
 * sprite info.
 */
using System;
using UnityEngine;

namespace SimpleSpritePacker
{
    [System.Serializable]
    public class SPAction
    {
        public enum ActionType
        {
            Sprite_Add,
            Sprite_Remove,
        }

        public ActionType actionType;
        public UnityEngine.Object resource;
        public SPSpriteInfo spriteInfo;

    }
}
