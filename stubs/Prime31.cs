// Stand-in for Prime31, a third-party plug-in that RateIt names in a using and of which nothing is called.
namespace Prime31 { }
