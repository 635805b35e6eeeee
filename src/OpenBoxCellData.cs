public class OpenBoxCellData
{
}
