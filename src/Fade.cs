/*
 * Two-value serializable enum with the members In and Out.
 */
using System;

[Serializable]
public enum Fade
{
	In,
	Out
}
