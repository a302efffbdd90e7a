/*
 * Defines four direction values (top, bot, left, right) with no behavior of their own.
 */
using UnityEngine;

/// <summary>
/// Values are numbered 0 to 3 in declared order, so reordering changes stored numbers.
/// </summary>
public enum Dir { top, bot, left, right}
