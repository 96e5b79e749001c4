/*
 * What a shown hint is about; HintManager compares it to skip raising the same hint again.
 */
public interface IHintContext
{
	bool IsEqualsContext(object other);
}
