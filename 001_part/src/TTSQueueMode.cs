/*
 * Enumerates two queue modes, Flush and Add, which take the implicit values zero and one.
 */
using Prime31;

public enum TTSQueueMode
{
	 Flush,
	 Add
}
