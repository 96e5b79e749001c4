/*
 * A bar that shows a value from 0 to 1.
 */
public interface IProgressBar
{
	void SetValue(float value);
}
