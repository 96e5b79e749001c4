/*
 * Serializable description of a popup to load. PopupManager uses its type as the dictionary key
 * and the Resources path. Popup applies the optional width scale, height scale and style only when
 * they are non-null.
 */
using System;

/// <summary>
/// Структура описывающая декларацию попапа.
/// </summary>
[Serializable]
public class PopupDeclaration
{
	public string PopupType;
	
	public float? WidthScale;
	public float? HeightScale;
	public PopupStyle? Style;

	public PopupDeclaration(string type)
	{
	    this.PopupType = type;
	}
    
    public override bool Equals(object obj)
    {
        PopupDeclaration other = obj as PopupDeclaration;
        if (other == null)
        {
            return false;
        }
        return this.Equals(other);
    }

    protected bool Equals(PopupDeclaration other)
    {
        // Equality covers all four fields; two nullable values match when both are null or both
        // hold the same value.
        return string.Equals(this.PopupType, other.PopupType) && this.WidthScale.Equals(other.WidthScale) && this.HeightScale.Equals(other.HeightScale) && this.Style == other.Style;
    }

    public override int GetHashCode()
    {
        // unchecked lets the 397-multiply-and-xor combination wrap on overflow; a null PopupType
        // or an empty nullable field contributes 0.
        unchecked
        {
            int hashCode = (this.PopupType != null ? this.PopupType.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ this.WidthScale.GetHashCode();
            hashCode = (hashCode*397) ^ this.HeightScale.GetHashCode();
            hashCode = (hashCode*397) ^ this.Style.GetHashCode();
            return hashCode;
        }
    }
}
