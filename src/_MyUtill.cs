namespace _MyUtill
{
}
