namespace DorsaZa.My
{
}
