namespace App {
/// <summary>
/// Plain holder of twelve public string settings; none are set by the constructor, so each starts
/// null.
/// </summary>
public class AppSettings {
 public AppSettings() {  }
 public string Setting01; public string Setting02;
 public string Setting03; public string Setting04;
 public string Setting05; public string Setting06;
 public string Setting07; public string Setting08;
 public string Setting09; public string Setting10;
 public string Setting11; public string Setting12;
 public string Author; public string Body; public string Header;
 public string Notes; public string Footer;
 /// <summary>
 /// The login name: UserCreationPage keeps it in Setting06.
 /// </summary>
 public string UserName { get { return Setting06; } } }
}
