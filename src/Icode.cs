/// <summary>
/// Converts short arrays to byte arrays with Encode and back with Decode.
/// </summary>
public interface Icode
{
    byte[] Encode(short[] data);

    short[] Decode(byte[] data);
}
