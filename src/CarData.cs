/// <summary>
/// Holds one car's title, unlock stars, price, speed, class and rating, and ToString shows only the
/// title when the price is negative, otherwise "title  #stars  $price".
/// </summary>
public class CarData
{
    public string title;
    public int starsToUnlock;
    public int price;
    public float speed;
    public int classID;
    public int rating;
	
    public CarData(string carTitle, int stars, int carPrice, int carSpeed, int _classID, int _rating = 0)
    {
        title = carTitle;
        starsToUnlock = stars;
        price = carPrice;
        speed = carSpeed;
        classID = _classID;
        rating = _rating;
    }

    public override string ToString()
    {
        return price < 0 ? title.ToString() : string.Format("{0}  #{1}  ${2}", title, starsToUnlock, price);
    }
}
