/// <summary>
/// Login activity panel base: an OP_TEMPLATE tag plus abstract Show and Hide.
/// </summary>
public abstract class BaseLoginAc
{
    public OP_TEMPLATE m_Type;
    public abstract void Show();
    public abstract void Hide();
}
