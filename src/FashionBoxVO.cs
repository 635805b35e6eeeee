/// <summary>
/// One wardrobe entry as sent to the tool list.
/// </summary>
public class FashionBoxVO
{
    //时装
    public int fashionId = 0;

    //拥有状态 1： 已拥有   0：未拥有
    public int isOwner = 0;
}
