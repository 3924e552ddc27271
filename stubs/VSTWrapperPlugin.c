/*
 * Stand-in for VSTWrapperPlugin.dll, the wrapper plugin that a host loads in place of each
 * sub-plugin. It is another program's and is not rebuilt here: this is a plain loadable library
 * with nothing in it, the template that Build copies and writes the SHELL strings into.
 */
