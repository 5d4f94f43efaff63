namespace _Interface
{
}
