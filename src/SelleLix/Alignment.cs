/*
 * Seven anchor choices: None, the four corners, and top or bottom middle.
 */
using UnityEngine;
namespace SelleLix{
public enum Alignment
{
    None,
    LeftTop,
    RightTop,
    LeftBot,
    RightBot,
    MiddleTop,
    MiddleBot
};
}
