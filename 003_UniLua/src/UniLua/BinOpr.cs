/*
 * Lists the binary operators: arithmetic, concatenation, six comparisons, and logical AND/OR,
 * ending with NOBINOPR.
 */
namespace UniLua
{
	public enum BinOpr
	{
		ADD, SUB, MUL, DIV, MOD, POW,
		CONCAT,
		EQ, LT, LE, NE, GT, GE,
		AND, OR,
        NOBINOPR
	}
}
