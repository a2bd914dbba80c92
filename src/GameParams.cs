/*
 * Holds one static Helios reference, null until something assigns it.
 */
using JalnoVo;

public class GameParams
{
	public static Helios MyHelios = null;
}
