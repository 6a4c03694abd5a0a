/*
 * ControlLayout is the name the window uses for ControlImageStyler.
 */
global using ControlLayout = ControlImageStyler;
