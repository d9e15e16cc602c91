/// <summary>What a view holds as its controller: the view's Update lets it serve the connection.</summary>
public interface IViewController
{
    void Service();
}
